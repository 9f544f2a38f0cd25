/*
 * Searches a web image service as the user types and shows the results as images that can be added
 * to the map by double-click. Each text change restarts a one-second timer, and only when it fires
 * is the text copied into the SearchTerm dependency property, whose change callback starts a
 * background thread. That thread fetches images and hands them, together with itself, back to the
 * UI dispatcher, and PopulateImages drops results from any thread other than the latest. A
 * progress animation runs from the start of a search until its results are shown.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Threading;
using Bookvar.ObjectModel;
using Bookvar.UI.DragDrop;
using Bookvar.UI.ViewModel;
using Bookvar.UI.ViewModel.LiveImages;
using System.Net;
using System.Threading;
using Bookvar.ApplicationModel;
using Bookvar.ServiceModel;
using Bookvar.Web;
using Bookvar.UI;
using Bookvar.UI.Commands;


namespace BookvarWpf.Windows
{
    public partial class LiveImagesWindow
    {
        #region fields

        private readonly DispatcherTimer timer;
        /// <summary>
        /// Holds the latest search thread; a new search starts a new thread without stopping the
        /// previous one, and only the latest thread's results are shown.
        /// </summary>
        Thread workerThread;

        #endregion fields

        #region Constructors

        public LiveImagesWindow()
        {
            InitializeComponent();
            timer = new DispatcherTimer();
            timer.Interval = TimeSpan.FromMilliseconds(1000);
            // Fires once after a full second without typing, and stopping it here keeps it from
            // repeating.
            timer.Tick += (sender, args) =>
                              {
                                  timer.Stop();
                                  SearchTerm = txtSearch.Text;
                              };
            // Stop then Start resets the countdown, so typing "cat" quickly yields one search for
            // cat rather than three.
            txtSearch.TextChanged += (sender, args) => {
                                     timer.Stop();
                                     timer.Start();
                                   };

            DragDropManager.SetDragSourceAdvisor(imagesItemsControl, new ImageViewerDragSourceAdvisor());
            var viewModel = new LiveImagesViewModel();
            ViewModelBase.AddCommandAndInputBindings(this, viewModel);
        }

        #endregion

        #region Event Handlers

        protected virtual void OnSearchStart()
        {
            progressAnimation.Start();
        }

        protected virtual void OnSearchStop()
        {
            progressAnimation.Stop();
        }

        private static void OnSearchTermChanged(DependencyObject element, DependencyPropertyChangedEventArgs e)
        {
            var presenter = (LiveImagesWindow) element;
            var searchTerm = e.NewValue as string;
            // Null or empty terms start nothing. The callback runs only when the value actually
            // changes, so the same term coming back from the timer does not search again.
            if (!string.IsNullOrEmpty(searchTerm))
            {
                presenter.OnSearchStart();
                // Recorded before the thread starts, so its later hand-back can be compared
                // against this field.
                presenter.workerThread = new Thread(presenter.ExecuteImageSearch);
                presenter.workerThread.Start(searchTerm);
            }
        }

        public static readonly DependencyProperty SearchTermProperty = DependencyProperty.Register("SearchTerm",
                                                                                                   typeof (string),
                                                                                                   typeof (
                                                                                                       LiveImagesWindow),
                                                                                                   new FrameworkPropertyMetadata(
                                                                                                       null,
                                                                                                       OnSearchTermChanged));

        #endregion

        public string SearchTerm
        {
            get { return (string) GetValue(SearchTermProperty); }
            set { SetValue(SearchTermProperty, value); }
        }

        private delegate void SearchDelegate(IEnumerable<ImageInfo> images, Thread worker);

        private void PopulateImages(IEnumerable<ImageInfo> images, Thread worker)
        {
            // A newer search has replaced this thread, so its results are dropped and the
            // animation keeps running for the newer one.
            if (worker != workerThread)
            {
                return;
            }
            OnSearchStop();
            imagesItemsControl.Items.Clear();
            foreach (var item in images)
            {
                imagesItemsControl.Items.Add(item);
            }
        }

        private void ExecuteImageSearch(object searchTerm)
        {
            IEnumerable<ImageInfo> images;
            try
            {
                images = LiveService.GetImages((string) searchTerm, 20);
            }
            catch (WebException exception)
            {
                // An unreachable search service is shown, and ends the search with no images
                // instead of the program.
                images = new ImageInfo[0];
                Dispatcher.BeginInvoke(new Action(() => BookvarApplication.Current.ServiceLayer.GetService<IErrorService>().ShowError(exception.Message)));
            }
            // Runs PopulateImages on the UI thread, where the items control can be changed;
            // passing the current thread lets it check whether these results are stale.
            imagesItemsControl.Dispatcher.BeginInvoke(DispatcherPriority.DataBind, new SearchDelegate(PopulateImages), images, Thread.CurrentThread);
        }

        void Image_PreviewMouseDown(object sender, MouseButtonEventArgs e)
        {
            // Only a double click adds the image; single clicks are left alone.
            if (e.ClickCount == 2)
            {
                var image = (Image) sender;
                var imageinfo = (ImageInfo)image.DataContext;
                // Packs the result's info with the displayed image source and its rendered size
                // for the AddImage command.
                var liveimageinfo = new LiveImageInfo(imageinfo, image.Source, new Size(image.ActualWidth, image.ActualHeight));
                BookvarCommands.AddImage.Execute(liveimageinfo, this);
            }
        }
    }
}
