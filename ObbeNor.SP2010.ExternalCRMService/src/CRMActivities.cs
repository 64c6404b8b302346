/*
 * Two Windows Workflow activities link a workflow to the ICRMService local service: SubmitOffer
 * calls its SubmitOffer method with the bound offer, and CRMCodeAvailable waits for its
 * CRMCodeAvailable event and keeps the code it carries. Each sets its interface and member name in
 * its constructor and passes data through a dependency property that workflow bindings can read
 * and set.
 */
namespace ObbeNor.SP2010.ExternalCRMService
{
    using System;
    using System.Workflow.Activities;
    using System.Workflow.ComponentModel;

    /// <summary>
    /// Calls ICRMService.SubmitOffer with the bound offer
    /// </summary>
    public class SubmitOffer : CallExternalMethodActivity
    {
        public static DependencyProperty itemProperty = DependencyProperty.Register("item", typeof(Offer), typeof(SubmitOffer));

        public SubmitOffer()
        {
            InterfaceType = typeof(ICRMService);
            MethodName = "SubmitOffer";
            // CallExternalMethodActivity matches bindings to method parameters by name, so "item"
            // has to be the parameter name of ICRMService.SubmitOffer.
            ParameterBindings.Add(new WorkflowParameterBinding("item"));
        }

        public Offer item
        {
            get { return (Offer)GetValue(itemProperty); }
            set { SetValue(itemProperty, value); }
        }

        protected override void OnMethodInvoking(EventArgs e)
        {
            // Copies the property into the binding just before the call, so the offer sent is the
            // one bound at run time, not at construction.
            ParameterBindings["item"].Value = item;
        }
    }

    /// <summary>
    /// Waits for ICRMService.CRMCodeAvailable and exposes the code it brings
    /// </summary>
    public class CRMCodeAvailable : HandleExternalEventActivity
    {
        public static DependencyProperty CRMCodeProperty = DependencyProperty.Register("CRMCode", typeof(string), typeof(CRMCodeAvailable));

        public CRMCodeAvailable()
        {
            InterfaceType = typeof(ICRMService);
            EventName = "CRMCodeAvailable";
        }

        public string CRMCode
        {
            get { return (string)GetValue(CRMCodeProperty); }
            set { SetValue(CRMCodeProperty, value); }
        }

        protected override void OnInvoked(EventArgs e)
        {
            // The cast throws if the event is raised with arguments of another type.
            CRMCode = ((CRMCodeEventArgs)e).CRMCode;
        }
    }
}
