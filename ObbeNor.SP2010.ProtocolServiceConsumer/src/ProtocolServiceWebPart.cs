using System;
using System.ComponentModel;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using Microsoft.SharePoint;

namespace ObbeNor.SP2010.ProtocolServiceConsumer
{
    /// <summary>
    /// This web part consumes the external service from the service application
    /// </summary>
    [ToolboxItemAttribute(false)]
    public class ProtocolServiceWebPart : WebPart
    {
	    // Label for the content URI
        protected Label contentUriLabel;

	    // Text box for the content URI
        protected TextBox contentUri;

	    // Button to invoke the protocol service proxy
        protected Button getProtocolNumber;

	    // Place to display the results
        protected Label result;


        /// <summary>
        /// Controls are added in a fixed order on every request. Keep that order so the posted text
        /// box value and button click bind back to the same controls.
        /// </summary>
        protected override void CreateChildControls()
        {
		    // Add the label
            contentUriLabel = new Label();
            contentUriLabel.Text = "Content URI:";
            Controls.Add(contentUriLabel);
 
		    // Add a text box for the URL
            contentUri = new TextBox();
            contentUri.Width = Unit.Pixel(200);
            Controls.Add(contentUri);
 
		    // add break    
            Controls.Add(new LiteralControl("<br>"));
		    
            getProtocolNumber = new Button();
            getProtocolNumber.Text = "Get Protocol Number!";
            // The handler is attached every time the controls are rebuilt, so the postback click
            // can reach it. Without this the button would post back and nothing would run.
            getProtocolNumber.Click += new EventHandler(getProtocolNumber_Click);
            Controls.Add(getProtocolNumber);
 
		    // Results
            result = new Label();
            Controls.Add(result);
        }

        /// <summary>
        /// Event handler for the protocol number button.
        /// </summary>
        /// <param name="sender">ignored</param>
        /// <param name="e">ignored</param>
        void getProtocolNumber_Click(object sender, EventArgs e)
        {
            // Create a protocol service client
            var proxy = new ProtocolServiceAppProxy.ProtocolServiceClient(SPServiceContext.Current);

            // The text box value is passed unchecked, so an empty address goes to the service as
            // it is. Any exception from the call is not caught here, and the result label is then
            // left without text.
            result.Text = proxy.GenerateProtocolNumber(contentUri.Text, ProtocolServiceAppProxy.ExecuteOptions.None);
        }
    }
}
