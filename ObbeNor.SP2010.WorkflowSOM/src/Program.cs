using System;
using System.Linq;
using Microsoft.SharePoint;
using ObbeNor.SP2010.CRMOffersApproval;
using Microsoft.SharePoint.Workflow;
using System.Collections;

namespace ObbeNor.SP2010.WorkflowSOM
{
    class Program
    {
        /// <summary>
        /// Only the task-completion routine runs. The other routines are called from nowhere in
        /// this file.
        /// </summary>
        static void Main(string[] args)
        {
            CompletePendingTaskForRunningWorkflowOnItem();
        }

        /// <summary>
        /// Starts the approval workflow on every item of the list that has no running instance of
        /// it. Every instance gets the same serialized initiation data. If the association is not
        /// found, nothing starts and nothing is printed.
        /// </summary>
        private static void StartWorkflowOnAllItems()
        {
            using (SPSite site = new SPSite("http://portal.example/"))
            using (SPWeb web = site.OpenWeb())
            {
                // Get the SPList's instance
                SPList list = web.Lists["ObbeNor CRM Offers"];

                // Get the list's workflow associations
                var workflowAssociations = list.WorkflowAssociations.Cast<SPWorkflowAssociation>();

                // Get the CRM Offers Approval's workflow association
                var wfAssociation = workflowAssociations.Where(wfa => wfa.Name == "CRMOffersApprovalWorkflow").FirstOrDefault();

                // Make sure that the workflow association has been found
                if (wfAssociation != null)
                {
                    // Create CRMInitiationData object
                    CRMInitiationDataConfiguration crmInitiationData = new CRMInitiationDataConfiguration { OfferManager = @"SP2010DEV\Administrator", ApprovalRequestNotes = "Please approve this offer" };

                    // Convert the CRMInitiationData object to string
                    string initiationData = WorkflowUtility.SerializeData<CRMInitiationDataConfiguration>(crmInitiationData);

                    // Iterate over all items
                    foreach (SPListItem listItem in list.Items)
                    {
                        // Counts only instances of this same association that are still running.
                        // Finished, cancelled or other workflows on the item do not block a new start,
                        // so each item has at most one running instance of this workflow after the
                        // loop.
                        var runningWfCount = listItem.Workflows.Cast<SPWorkflow>().Where(wf => wf.AssociationId == wfAssociation.Id && (wf.InternalState & SPWorkflowState.Running) == SPWorkflowState.Running).Count();

                        // Execute only if there is no active workflow instance runnign on that item!
                        if (runningWfCount == 0)
                        {
                            // Start the workflow instance on the current list item
                            var wf = site.WorkflowManager.StartWorkflow(listItem, wfAssociation, initiationData);
                    
                            // Print some feedback on the console window
                            var instanceId = wf.InstanceId;
                            // Prints only for items where a new instance was started. Items skipped
                            // because they already have a running instance produce no output.
                            Console.WriteLine("Started instance {0} on item {1}", instanceId, listItem.Title);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Reports how many active workflow instances, of any association, run on the first item of
        /// the list.
        /// </summary>
        private static void GetRunningWorkflowsOnItem()
        {
            SPSite site = new SPSite("http://portal.example/");
            SPWeb web = site.OpenWeb();

            // Get the SPList's instance
            SPList list = web.Lists["ObbeNor CRM Offers"];

            // Get the first item in the list - in a real world scenario you need to get an exact item
            SPListItem item = list.Items[0];

            // Get all active workflow instances running on the current item
            SPWorkflowCollection wfCollection = site.WorkflowManager.GetItemActiveWorkflows(item);

            // Print some feedback on the console window
            Console.WriteLine("There are {0} workflow instances running on item {1}", wfCollection.Count, item.Title);
        }

        /// <summary>
        /// Reports how many pending tasks the first active workflow on the first item has. An empty
        /// list or an item with no active workflow causes an index error.
        /// </summary>
        private static void GetPendingTaskForRunningWorkflowOnItem()
        {
            SPSite site = new SPSite("http://portal.example/");
            SPWeb web = site.OpenWeb();

            // Get the SPList's instance
            SPList list = web.Lists["ObbeNor CRM Offers"];

            // Get the first item in the list - in a real world scenario we will get an exact item
            SPListItem item = list.Items[0];

            // Get all active workflow instances running on the current item
            SPWorkflowCollection wfCollection = site.WorkflowManager.GetItemActiveWorkflows(item);

            // Get the first running workflows - in a real world scenario we will get an exact workflow with id or name
            SPWorkflow wf = wfCollection[0];

            // Get the instance id
            Guid instanceId = wf.InstanceId;

            // Create a new filter to get the running workflow
            SPWorkflowFilter wfFilter = new SPWorkflowFilter(SPWorkflowState.Running, SPWorkflowState.None, SPWorkflowAssignedToFilter.None);

            // Get the workflow pending tasks
            SPWorkflowTaskCollection tasks = site.WorkflowManager.GetWorkflowTasks(item, instanceId, wfFilter);

            // Print some feedback on the console window
            Console.WriteLine("There are {0} pending tasks running on item {1} for workflow instance {2}", tasks.Count, item.Title, instanceId);
        }
        /// <summary>
        /// Completes the single pending approval task of the first active workflow on the first
        /// item, marking it approved. It throws if the list is empty or the item has no active
        /// workflow.
        /// </summary>
        private static void CompletePendingTaskForRunningWorkflowOnItem()
        {
            using (SPSite site = new SPSite("http://portal.example/"))
            using (SPWeb web = site.OpenWeb())
            {
                // Get the SPList's instance
                SPList list = web.Lists["ObbeNor CRM Offers"];

                // Get the first item in the list - in a real world scenario we will get an exact item
                SPListItem item = list.Items[0];

                // Get all active workflow instances running on the current item
                SPWorkflowCollection wfCollection = site.WorkflowManager.GetItemActiveWorkflows(item);

                // Get the first running workflows - in a real world scenario we will get an exact workflow with id or name
                SPWorkflow wf = wfCollection[0];

                // Get the instance id
                Guid instanceId = wf.InstanceId;

                // Create a new filter to get the running workflow
                SPWorkflowFilter wfFilter = new SPWorkflowFilter(SPWorkflowState.Running, SPWorkflowState.None, SPWorkflowAssignedToFilter.None);

                // Get the workflow pending tasks
                SPWorkflowTaskCollection tasks = site.WorkflowManager.GetWorkflowTasks(item, instanceId, wfFilter);

                // This query might return tasks of other workflow instances
                if (tasks.Count == 1)
                {
                    // Only reached when exactly one pending task was returned, so index 0 is that
                    // task. With zero or several tasks nothing is completed, so the tool never guesses
                    // which task belongs to this instance.
                    SPWorkflowTask task = tasks[0];

                    System.Collections.Hashtable data = new Hashtable();
                    data[FieldsIds.ObbeNorCRMApprovalTaskStatus_Id] = "Completed";
                    data[FieldsIds.ObbeNorCRMApprovalTaskNotes_Id] = "Automatically approved!";
                    data[FieldsIds.ObbeNorCRMApprovalTaskOutcome_Id] = "Approved";

                    // AlterTask writes the hashtable values into the task's fields. The true argument
                    // makes it wait for the workflow to take up the change before returning. Status,
                    // notes and outcome are all set in one call, so the workflow sees a finished task
                    // in a single update.
                    SPWorkflowTask.AlterTask(task, data, true);

                    Console.WriteLine("Pending task automatically completed!");
                }
            }
        }
    }
}
