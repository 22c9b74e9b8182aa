namespace Pelmetra.MoteConfig.app
{
    /// <summary>
    /// The one main window of MoteConfig, reached by the forms and controls through Instance.
    /// </summary>
    public sealed class theMainForm : FormMain
    {
        private theMainForm()
        {
        }

        private static readonly theMainForm instance = new theMainForm();

        public static theMainForm Instance
        {
            get
            {
                return instance;
            }
        }
    }
}
