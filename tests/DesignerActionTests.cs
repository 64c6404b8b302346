/*
 * Runs one designer action and five conditions in a single host call against a fresh farm. It
 * compares the trimmed, non-empty output lines and then checks the group membership.
 */
using System.Linq;
using Xunit;

namespace ObbeNor.Tests
{
    public class DesignerActionTests
    {
        [Fact]
        public void AssignUserToGroupAndTheConditions()
        {
            using (var farm = new Farm())
            {
                const string Portal = "http://portal.example/";
                string output = Farm.Host("action", "AssignUserToGroup", Portal, "UserName=OBBENOR\\carol", "Group=Approvers",
                    "condition", "ObbeNorConditions.IsCheckedOutByUser", Portal, "Documents", "1", "OBBENOR\\bob",
                    "condition", "ObbeNorConditions.IsCheckedOutByUser", Portal, "Documents", "1", "OBBENOR\\carol",
                    "condition", "ObbeNorConditions.IsCheckedOutByUser", Portal, "2c7d9e85-4f1a-4b3c-9d2e-8a6f0c1b3d91", "2", "OBBENOR\\bob",
                    "condition", "ObbeNorConditions.FileNameExtension", Portal, "Documents", "1", ".DOCX",
                    "condition", "ObbeNorConditions.FileNameExtension", Portal, "Documents", "1", ".docx");
                // Only bob's check-out is reported for item 1. Item 2 of the list named by GUID
                // gives False. The extension matches both ".DOCX" and ".docx", so that comparison
                // ignores case.
                Assert.Equal(new[] { "Action AssignUserToGroup done", "True", "False", "False", "True", "True" },
                    output.Split('\n').Select(l => l.Trim()).Where(l => l.Length > 0));
                // The farm's only group must list carol as a member after the action.
                Assert.Contains("OBBENOR\\carol", farm.Load().Descendants("Group").Single().Elements("Member").Select(m => (string)m.Attribute("Login")));
            }
        }
    }
}
