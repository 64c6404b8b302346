/*
 * Workflow activity that returns whether its required CreditCard input passes the DataAnnotations
 * credit-card check, so a workflow can branch on the result.
 */
using System.Activities;
using System.ComponentModel.DataAnnotations;

namespace ObbeNor.SP2013.CustomActivities
{
    public sealed class CreditCardValidationActivity : CodeActivity<bool>
    {
        [RequiredArgument]
        public InArgument<string> CreditCard { get; set; }

        protected override bool Execute(CodeActivityContext context)
        {
            CreditCardAttribute validator = new CreditCardAttribute();
            // A null input passes the attribute's check and returns true.
            return validator.IsValid(CreditCard.Get(context));
        }
    }
}
