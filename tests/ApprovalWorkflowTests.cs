/*
 * Drives the approval workflows through SharePointHost.Program by way of Farm.Host, in argument
 * sequences such as start, task, feature, run and wait. It then reads the farm XML to check task
 * list items and workflow history entries. Each test works on its own Farm, whose file is deleted
 * when the using block ends.
 */
using System.Linq;
using System.Xml.Linq;
using Microsoft.SharePoint;
using Microsoft.SharePoint.Administration;
using Xunit;

namespace ObbeNor.Tests
{
    public class ApprovalWorkflowTests
    {
        const string Portal = "http://portal.example/";

        /// <summary>
        /// Single throws when no list or more than one list has the title, so a duplicated list
        /// fails the test here.
        /// </summary>
        static XElement List(Farm farm, string title)
        {
            return farm.Load().Descendants("List").Single(l => (string)l.Attribute("Title") == title);
        }

        /// <summary>
        /// Builds the configuration XML by plain concatenation. For example, Data("A", "x",
        /// "&lt;B/&gt;") gives
        /// "&lt;A&gt;&lt;OfferManager&gt;x&lt;/OfferManager&gt;&lt;B/&gt;&lt;/A&gt;", so the values
        /// must not contain markup characters.
        /// </summary>
        static string Data(string root, string manager, string second)
        {
            return "<" + root + "><OfferManager>" + manager + "</OfferManager>" + second + "</" + root + ">";
        }

        [Fact]
        public void FormsApprovalAsksTheInitiationManagerOverTheLimitOnly()
        {
            using (var farm = new Farm())
            {
                string association = "association=" + Data("AssociationDataConfiguration", "OBBENOR\\bob", "<OfferEuroAmountLimit>10000</OfferEuroAmountLimit>");
                // Item 2 starts with association data only, and the host waits 10 before item 1
                // starts with initiation data as well. Afterwards the history must hold exactly
                // these two entries, and the task list exactly one item.
                Farm.Host("start", "OffersApprovalWorkflow", Portal, "Offers", "2", association, "wait", "10",
                    "start", "OffersApprovalWorkflow", Portal, "Offers", "1", association,
                    "initiation=" + Data("InitiationDataConfiguration", "OBBENOR\\alice", "<ApprovalRequestNotes>Check it</ApprovalRequestNotes>"), "wait");
                Assert.Equal(new[] { "Approval not required!", "Approval Workflow Completed" }, farm.History());
                XElement task = List(farm, "Tasks").Elements("Item").Single();
                // The task goes to the manager named in the initiation data, not the one in the
                // association data, and its body comes from the initiation notes.
                Assert.Equal("OBBENOR\\alice", (string)task.Attribute("AssignedTo"));
                Assert.Equal("Check it", (string)task.Attribute("Body"));
                Assert.Equal("Please approve offer Offer for Contoso", (string)task.Attribute("Title"));

                // An outcome of "approved" in lower case leaves the task Not Started. Only
                // "Rejected" with its exact case sets WorkflowOutcome and adds the third history
                // entry.
                Farm.Host("task", Portal, "1", "ObbeNorApprovalTaskOutcome=approved", "wait");
                Assert.Equal("Not Started", (string)List(farm, "Tasks").Element("Item").Attribute("Status"));
                Farm.Host("task", Portal, "1", "ObbeNorApprovalTaskOutcome=Rejected", "wait", "10");
                Assert.Equal("Rejected", (string)List(farm, "Tasks").Element("Item").Attribute("WorkflowOutcome"));
                Assert.Equal(3, farm.History().Length);
            }
        }

        [Fact]
        public void WorkflowSomCompletesThePendingTaskAndTheCrmCodeArrives()
        {
            using (var farm = new Farm())
            {
                // The feature is activated twice. The single WorkflowService element checked below
                // shows that a second activation does not add a duplicate entry to the web config.
                Farm.Host("feature", "activate", "CRMServiceFeatureEventReceiver", Portal, "webapp",
                    "feature", "activate", "CRMServiceFeatureEventReceiver", Portal, "webapp",
                    "start", "CRMOffersApprovalWorkflow", Portal, "ObbeNor CRM Offers", "1",
                    "association=" + Data("CRMAssociationDataConfiguration", "OBBENOR\\bob", "<OfferEuroAmountLimit>10000</OfferEuroAmountLimit>"), "wait");
                XElement services = SPWebService.WebConfig(new SPSite(Portal).WebApplication).Root.Element("SharePoint").Element("WorkflowServices");
                Assert.Single(services.Elements("WorkflowService"));
                XElement task = List(farm, "Tasks").Elements("Item").Single();
                Assert.Equal("OBBENOR\\bob", (string)task.Attribute("AssignedTo"));
                Assert.Equal("Please approve the current offer", (string)task.Attribute("Body"));

                // WorkflowSOM.exe completes the pending task. Until the later wait, the history
                // holds only the submission entry, with no completion entry yet.
                Assert.Contains("Pending task automatically completed!", Farm.Host("run", "WorkflowSOM.exe", "wait"));
                task = List(farm, "Tasks").Element("Item");
                Assert.Equal("Automatically approved!", (string)task.Attribute("ObbeNorCRMApprovalTaskNotes"));
                Assert.Equal("Approved", (string)task.Attribute("WorkflowOutcome"));
                Assert.Equal(new[] { "Offer submitted to CRM" }, farm.History());

                // The 70-unit wait lets the workflow finish. It must then log its completion and
                // have written an external code of CRM_CODE_ followed by exactly four digits.
                Farm.Host("wait", "70");
                Assert.Equal(new[] { "Offer submitted to CRM", "Approval Workflow Completed" }, farm.History());
                Assert.Matches("^CRM_CODE_[0-9]{4}$", (string)List(farm, "ObbeNor CRM Offers").Element("Item").Attribute("ObbeNorCRMExternalCode"));
            }
        }
    }
}
