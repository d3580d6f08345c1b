// Stand-in for the report OCX, an ActiveX report engine that does not run here.
namespace ReportingAgentLib
{
    public class ReportOcx
    {
        private string version;

        public ReportOcx(string version)
        {
            this.version = version;
        }

        public string Execute(string request)
        {
            return "OCX " + version + ": " + request;
        }
    }
}
