/*
 * Runs workflows through Farm.Host sessions, each test on its own new Farm, and checks the
 * history, task and workflow state read back from the farm file. This class is not in the web
 * collection, so it uses no web front end. The arguments of each host call are steps in order:
 * start a workflow, wait, change an item's moderation status, then wait again.
 */
using System;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Xunit;

namespace ObbeNor.Tests
{
    public class WorkflowTests
    {
        /// <summary>
        /// Requires exactly one item in the Tasks list; Single throws if there are none or several.
        /// </summary>
        static XElement Task(Farm farm)
        {
            return farm.Load().Descendants("List").Single(l => (string)l.Attribute("Title") == "Tasks").Elements("Item").Single();
        }

        [Fact]
        public void SiteWorkflowLogsItsMessageAndCompletes()
        {
            using (var farm = new Farm())
            {
                // Farm.Host is static; the farm created above is only used to read back the
                // history and state afterwards.
                Farm.Host("start", "SampleSiteWF", "http://portal.example/", "wait", "10");
                Assert.Equal(new[] { "This is a sample site-level workflow!" }, farm.History());
                Assert.Equal("Completed", (string)farm.Load().Descendants("Workflow").Single().Attribute("State"));
            }
        }

        [Fact]
        public void ApprovalWorkflowWaitsWhilePendingThenLogsRejected()
        {
            using (var farm = new Farm())
            {
                // After this first status change the workflow must still be waiting: its task is
                // assigned but not started.
                Farm.Host("start", "ApprovalWorkflow", "http://portal.example/", "Offers", "1", "wait",
                    "item", "http://portal.example/", "Offers", "1", "_ModerationStatus=2", "wait");
                Assert.Equal("EXAMPLEDOMAIN\\Approver", (string)Task(farm).Attribute("AssignedTo"));
                Assert.Equal("Not Started", (string)Task(farm).Attribute("Status"));

                // A second session with another status lets the workflow finish: the task records
                // its outcome and the history holds one Rejected entry.
                Farm.Host("item", "http://portal.example/", "Offers", "1", "_ModerationStatus=1", "wait", "10");
                Assert.Equal("Evaluation completed!", (string)Task(farm).Attribute("WorkflowOutcome"));
                Assert.Equal(new[] { "Rejected" }, farm.History());
            }
        }

        [Fact]
        public void WorkflowReceiverMailsTheOriginator()
        {
            string drop = Path.Combine(Path.GetTempPath(), "mail-" + Guid.NewGuid());
            // The previous value is kept so finally can restore it, since environment variables
            // are shared by the whole test process.
            string previous = Environment.GetEnvironmentVariable("SP_MAIL_DROP");
            Environment.SetEnvironmentVariable("SP_MAIL_DROP", drop);
            try
            {
                // The farm is never referenced; the using block only ties its lifetime to the host
                // session.
                using (new Farm())
                {
                    Farm.Host("start", "ApprovalWorkflow", "http://portal.example/", "Offers", "2", "wait",
                        "item", "http://portal.example/", "Offers", "2", "_ModerationStatus=0", "wait", "10");
                    // Sorting by file name fixes the order in which the three subjects are
                    // compared.
                    string[] mails = Directory.GetFiles(drop).OrderBy(f => f).Select(File.ReadAllText).ToArray();
                    Assert.Equal(new[] { "Workflow Starting", "Workflow Started", "Workflow Completed" },
                        mails.Select(m => m.Split('\n').Single(l => l.StartsWith("Subject: ")).Substring(9).Trim()));
                    Assert.All(mails, m => Assert.StartsWith("To: alice@portal.example", m));
                    Assert.Contains("Has been completed a workflow on item Offer for Fabrikam.", mails[2]);
                }
            }
            finally
            {
                Environment.SetEnvironmentVariable("SP_MAIL_DROP", previous);
                // The folder is deleted only if it exists, since no mail may have been written.
                if (Directory.Exists(drop))
                    Directory.Delete(drop, true);
            }
        }
    }
}
