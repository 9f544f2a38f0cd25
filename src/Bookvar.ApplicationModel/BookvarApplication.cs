using System.Windows;

namespace Bookvar.ApplicationModel
{
    /// <summary>
    /// This is the main application class, used to instaniate WPF application.
    /// </summary>
    public class BookvarApplication : Application
    {
        IBookvarServiceProvider bookvarServiceProvider;

        public IBookvarServiceProvider ServiceLayer
        {
            get
            {
                // The registry is created on first access and then kept for the life of the
                // application, so every caller shares one instance.
                if (bookvarServiceProvider == null)
                {
                    bookvarServiceProvider = new BookvarServiceProvider();
                }

                return bookvarServiceProvider;
            }
        }

        public static BookvarApplication Current
        {
            get
            {
                // Returns null when the running application is not a BookvarApplication, such as
                // when none has started.
                return Application.Current as BookvarApplication;
            }
        }

        public void RunApplication()
        {
            Run(); // Runs the application.
        }

        public void CloseApplication()
        {
            // Fails if no main window has been set.
            MainWindow.Close(); // Call close on Main Window.
        }
    }
}
