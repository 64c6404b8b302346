/*
 * Code-behind for a SharePoint layouts page built on LayoutsPageBase.
 */
using System;

namespace ObbeNor.SP2013.JSOM.Layouts.ObbeNor.SP2013.JSOM
{
    public class ShowECMAScriptInAction : Microsoft.SharePoint.WebControls.LayoutsPageBase
    {
        /// <summary>
        /// Left empty, so loading runs no server-side code here.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {

        }
    }
}
