// Stand-in for XNA's Microsoft.Xna.Framework.GamerServices, which MonoGame does not have.
// Guide.IsTrialMode was the marketplace licence query; with no marketplace here it always
// answers trial (unpaid). Only a test's own call may set it otherwise.
namespace Microsoft.Xna.Framework.GamerServices
{
    public static class Guide
    {
        static bool isTrialMode = true;

        /// <summary>
        /// True while the game runs as the trial version.
        /// </summary>
        public static bool IsTrialMode
        {
            get { return isTrialMode; }
            internal set { isTrialMode = value; }
        }
    }
}
