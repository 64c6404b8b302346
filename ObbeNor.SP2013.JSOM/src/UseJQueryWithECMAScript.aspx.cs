/*
 * Code-behind for a second layouts page, also built on LayoutsPageBase.
 */
using System;

namespace ObbeNor.SP2013.JSOM.Layouts.ObbeNor.SP2013.JSOM
{
    public class UseJQueryWithECMAScript : Microsoft.SharePoint.WebControls.LayoutsPageBase
    {
        /// <summary>
        /// Empty as well; this class adds no server-side work on load.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {

        }
    }
}
