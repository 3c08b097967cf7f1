/*
 * Document module that only creates the welcome view and sets its image index to 0.
 */
namespace TomShane.Velratec
{
    class WelcomeModule : DocumentModule
    {
        public WelcomeView View
        {
            get { return base.View as WelcomeView; }
        }

        public WelcomeModule() 
        {
            ImageIndex = 0;
        }

        protected override void CreateView()
        {
            base.View = new WelcomeView();
        }
    }
}
