/*
 * Adds a user, given by login name, to a named SharePoint group in the workflow's web, with
 * elevated privileges. The workflow sets UserName, Group and __Context through dependency
 * properties. Execute reads all three inside the elevated delegate. It finishes in one synchronous
 * step.
 */
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Workflow.ComponentModel;
using System.Workflow.ComponentModel.Compiler;
using System.Workflow.ComponentModel.Serialization;
using System.Workflow.Runtime;
using Microsoft.SharePoint;
using Microsoft.SharePoint.Workflow;
using Microsoft.SharePoint.WorkflowActions;

namespace ObbeNor.SP2010.Activities
{
    public class AssignUserToGroup : Activity
    {
        public static DependencyProperty UserNameProperty = DependencyProperty.Register("UserName", typeof(string), typeof(AssignUserToGroup));
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [Description("UserName")]
        [Category("Custom Properties")]
        [Browsable(true)]
        public string UserName
        {
            get { return ((string)(base.GetValue(UserNameProperty))); }
            set { base.SetValue(UserNameProperty, value); }
        }

        public static DependencyProperty GroupProperty = DependencyProperty.Register("Group", typeof(string), typeof(AssignUserToGroup));
        [Browsable(true)]
        [Description("Group")]
        [Category("Custom Properties")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public string Group
        {
            get { return ((string)(base.GetValue(GroupProperty))); }
            set { base.SetValue(GroupProperty, value); }
        }

        /// <summary>
        /// Execute reads Site.ID and Web.ID from this context, so it must be bound before the
        /// activity runs.
        /// </summary>
        public static DependencyProperty __ContextProperty = DependencyProperty.Register("__Context", typeof(Microsoft.SharePoint.WorkflowActions.WorkflowContext), typeof(AssignUserToGroup));
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [Category("__Context Category")]
        [Description("__Context")]
        [Browsable(true)]
        public Microsoft.SharePoint.WorkflowActions.WorkflowContext __Context
        {
            get { return ((Microsoft.SharePoint.WorkflowActions.WorkflowContext)(base.GetValue(__ContextProperty))); }
            set { base.SetValue(__ContextProperty, value); }
        }


        protected override ActivityExecutionStatus Execute(ActivityExecutionContext executionContext)
        {
            SPSecurity.RunWithElevatedPrivileges(delegate()
            {
                // The site and web are reopened by ID inside the delegate because objects taken
                // from __Context carry the original user's rights, while objects opened here get
                // the elevated ones. The using blocks dispose them because this code created them.
                using (SPSite elevatedSite = new SPSite(__Context.Site.ID))
                using (SPWeb elevatedWeb = elevatedSite.OpenWeb(__Context.Web.ID))
                {
                    // EnsureUser resolves the login name and adds the user to the web if needed,
                    // which yields the SPUser the group needs.
                    SPUser newUser = elevatedWeb.EnsureUser(UserName);
                    elevatedWeb.Groups[Group].AddUser(newUser);
                }
            });


            // Closed tells the runtime the work is done, so nothing is left to schedule.
            return ActivityExecutionStatus.Closed;
        }
    }
}
