/*
 * Workflow conditions that find an item through the list identifier and item ID, then test the
 * item's file. One test checks whether a given login has the file checked out. The other checks
 * whether the file name ends with a given extension.
 */
using System;
using System.ComponentModel.Design;
using System.Workflow.ComponentModel.Compiler;
using System.Workflow.Activities.Rules;
using Microsoft.SharePoint;
using Microsoft.SharePoint.WorkflowActions;

namespace ObbeNor.SP2010.Activities
{
    public class ObbeNorConditions
    {
        public static bool IsCheckedOutByUser(WorkflowContext context, string listId, int itemId, string loginName)
        {
            // The web belongs to the workflow context, which disposes it.
            SPWeb web = context.Web;
            SPList list = web.Lists[Helper.GetListGuid(context, listId)];
            SPListItem item = list.GetItemById(itemId);

            // CheckOutType is tested first, so CheckedOutByUser is read only for checked-out
            // files. The login name comparison is exact and case-sensitive.
            if (item.File.CheckOutType != SPFile.SPCheckOutType.None && item.File.CheckedOutByUser.LoginName == loginName)
                return true;

            return false;
        }

        public static bool FileNameExtension(WorkflowContext context, string listId, int itemId, string extension)
        {
            SPWeb web = context.Web;
            SPList list = web.Lists[Helper.GetListGuid(context, listId)];
            SPListItem item = list.GetItemById(itemId);

            // Both sides are uppercased, so "Report.DOCX" matches "docx" and ".docx".
            if (item.File.Name.ToUpper().EndsWith(extension.ToUpper()))
                return true;

            return false;
        }
    }
}
