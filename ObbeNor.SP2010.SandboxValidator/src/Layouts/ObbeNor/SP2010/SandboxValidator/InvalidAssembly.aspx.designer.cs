namespace ObbeNor.SP2010.SandboxValidator.Layouts.ObbeNor.SP2010.SandboxValidator {
    public partial class InvalidAssembly {
        protected global::System.Web.UI.WebControls.Label assemblyName;

        protected global::System.Web.UI.WebControls.Label solutionPackageName;
    }
}
