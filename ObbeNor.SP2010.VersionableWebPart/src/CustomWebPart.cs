/*
 * Renders a personalizable text a personalizable number of times, and upgrades saved
 * personalization that still holds a single "TextToRender" value. The ASP.NET web part framework
 * passes such unmatched stored properties to Load, which maps them onto the current two
 * properties.
 */
using System.ComponentModel;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls.WebParts;
using System.Collections;

namespace ObbeNor.SP2010.VersionableWebPart.CustomWebPart
{
    [ToolboxItemAttribute(false)]
    public class CustomWebPart : WebPart,IVersioningPersonalizable
    {
             string textToRenderTimes;

        [Personalizable(true), WebBrowsable(true)]
        public  string TextToRenderTimes
        {
            get { return textToRenderTimes; }
            set { textToRenderTimes = value; }
        }
        int repeatTimes;

        [Personalizable(true), WebBrowsable(true)]
        public  int RepeatTimes
        {
            get { return repeatTimes; }
            set { repeatTimes = value; }
        }
        protected override void CreateChildControls()
        {
            // A RepeatTimes of zero or less adds no controls, so nothing renders. HtmlEncode stops
            // the text from being read as markup.
            for (int i = 0; i < RepeatTimes; i++)
            {
                Controls.Add(new LiteralControl(HttpUtility.HtmlEncode(TextToRenderTimes)));
            }
        }

        void IVersioningPersonalizable.Load(IDictionary unknownProperties)
        {

            foreach (DictionaryEntry de in unknownProperties)
            {
                // The old value becomes one repeat of the text. Without setting RepeatTimes to 1,
                // an unset count of 0 would hide the migrated text.
                if (de.Key.ToString() == "TextToRender")
                {
                    this.RepeatTimes = 1;
                    this.TextToRenderTimes = de.Value.ToString();
                }
            }
       }
    }
}
