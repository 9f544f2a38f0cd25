/*
 * Publishes a local file to a SharePoint list that the user picks. The constructor starts a worker
 * thread that fetches every list from the SharePointService, and the result comes back to the UI
 * thread through the dispatcher: PopulateListNames fills the list box, or, on a
 * CommunicationException, ShowConnectionError reports the problem and closes the window. Picking a
 * list that has tags shows a tag cloud, and each tag chosen there is appended to a comma-separated
 * text box. Publish reads the whole file into memory and PUTs it asynchronously. On completion the
 * tags are written and the window closes.
 */
#region Using directives


using System.IO;
using System.ServiceModel;
using System.Windows.Threading;
using Assergs.Windows;
using Bookvar.ApplicationModel;
using Bookvar.ServiceModel;
using Bookvar.UI.Localization;
using Bookvar.Web;
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Globalization;

#endregion

namespace BookvarWpf.Windows
{
    /// <summary>
    /// Interaction logic for PublishMap.xaml
    /// </summary>
    /// <since>1.0.0</since>
    public partial class PublishMap : BookvarToolWindow
    {
        #region Fields

        /// <summary>
        /// These delegates carry work from the loader thread to Dispatcher.BeginInvoke, because
        /// only the UI thread may touch the window's controls.
        /// </summary>
        private delegate void PublishMapDelegate(List<WssList> lists);
        private delegate void ShowConnectionErrorDelegate();

        /// <since>1.0.0</since>
        private readonly string defaultList;

        /// <since>1.0.0</since>
        private readonly SharePointService sharePointService;

        /// <summary>
        /// File name of new file to publish.
        /// </summary>
        /// <since>1.0.0</since>
        private string fileName;

        /// <since>1.0.0</since>
        private string fileToPublish;

        #endregion

        #region Properties

        /// <since>1.0.0</since>
        public string FileToPublish
        {
            get { return fileToPublish; }
            set { fileToPublish = value; }
        }

        /// <since>1.0.0</since>
        public string FileName
        {
            get { return fileName; }
            set { fileName = value; }
        }

        /// <since>1.0.0</since>
        protected static IErrorService ErrorService
        {
            get { return BookvarApplication.Current.ServiceLayer.GetService<IErrorService>(); }
        }

        #endregion

        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="PublishMap"/> class.
        /// </summary>
        /// <param name="fileToPublish">The file to publish.</param>
        /// <since>1.0.0</since>
        public PublishMap(string fileToPublish)
            : this(fileToPublish, Path.GetFileName(fileToPublish)) { }

        /// <summary>
        /// Initializes a new instance of the <see cref="PublishMap"/> class.
        /// </summary>
        /// <param name="fileToPublish">The file to publish actual.</param>
        /// <param name="fileName">The file to publish name.</param>
        /// <since>1.0.0</since>
        public PublishMap(string fileToPublish, string fileName)
        {
            InitializeComponent();
            // The site address, user name, password and domain all come from application settings,
            // and OnPublishClicked builds its web credentials from the same values.
            sharePointService = new SharePointService(Properties.Settings.Default.SiteAddress, Properties.Settings.Default.Username, Properties.Settings.Default.Password, Properties.Settings.Default.Domain);

            defaultList = Properties.Settings.Default.DefaultMOSSList;

            // The animation starts before the thread, and PopulateListNames stops it once the
            // lists arrive.
            OnLoadingStart();
            var listLoadThread = new System.Threading.Thread(ExecuteLoadLists);
            listLoadThread.Start();

            this.fileToPublish = fileToPublish;
            txtFileName.Text = fileName;
            // The constructor runs on the UI thread, and PopulateListNames is only queued to the
            // dispatcher, so this handler is attached before the first list is selected.
            listNames.SelectionChanged += listNames_SelectionChanged;
        }

        #endregion

        #region Methods

        /// <since>1.0.0</since>
        private void listNames_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Only the first newly selected list that has tags is used, and the loop stops there;
            // if none of the added items has tags, the tag panel is collapsed.
            bool hasTags = false;
            Bookvar.ObjectModel.Collections.TagCollection tags = null;
            foreach ( WssList item in e.AddedItems )
            {
                if ( item.HasTags )
                {
                    hasTags = true;
                    tags = item.TagCollection;
                    break;
                }
            }
            if ( hasTags )
            {
                tagsPanel.Visibility = Visibility.Visible;
                TagCloudControl.TagsCollection = tags;
                // Switching to another tagged list clears the earlier tag selection and text, so
                // tags from one list are never carried over to another.
                TagCloudControl.ClearSelection();
                txtTags.Text = string.Empty;
            }
            else
            {
                tagsPanel.Visibility = Visibility.Collapsed;
            }
        }

        /// <since>1.0.0</since>
        protected void OnLoadingStart()
        {
            progressAnimation.Start();
        }


        /// <since>1.0.0</since>
        protected void OnLoadingStop()
        {
            progressAnimation.Stop();
        }

        /// <since>1.0.0</since>
        private void PopulateListNames(List<WssList> wssLists)
        {
            OnLoadingStop();
            listsPanel.Visibility = Visibility.Visible;
            // The box is cleared before it is filled, so reloading never shows a list twice.
            listNames.Items.Clear();
            foreach (var item in CheckForDefault(wssLists))
            {
                listNames.Items.Add(item);
            }
            if (listNames.Items.Count > 0)
            {
                // Selecting the first entry raises listNames_SelectionChanged, which shows or
                // hides the tag panel for that list.
                listNames.SelectedIndex = 0;
            }
        }

        /// <since>1.0.0</since>
        private List<WssList> CheckForDefault(List<WssList> wssLists)
        {
            // When a list's name equals the configured default, only that list is offered. For
            // example, lists "A", "Docs" and "B" with the default "Docs" give just "Docs". If no
            // name matches, or the input is empty, the input list is returned unchanged. With
            // duplicate names, the first match wins.
            WssList defaultWssList = null;
            foreach (var item in wssLists)
            {
                if (item.Name == defaultList)
                {
                    defaultWssList = item;
                    break;
                }
            }

            if (defaultWssList != null)
            {
                return new List<WssList> { defaultWssList };
            }

            return wssLists;
        }

        /// <since>1.0.0</since>
        private void ExecuteLoadLists()
        {
            // This runs on the worker thread. Only CommunicationException is caught here; any
            // other exception is left unhandled on that thread.
            try
            {
                var wssLists = sharePointService.GetAllLists();
                listNames.Dispatcher.BeginInvoke(DispatcherPriority.DataBind, new PublishMapDelegate(PopulateListNames), wssLists);
            }
            catch (CommunicationException)
            {
                Dispatcher.BeginInvoke(DispatcherPriority.Normal, new ShowConnectionErrorDelegate(ShowConnectionError));
            }
        }

        /// <since>1.0.0</since>
        private void ShowConnectionError()
        {
            ErrorService.ShowError(Bookvar.UI.Localization.Resources.ErrorNoConnectionWhilePublishing);
            Close();
        }

        /// <since>1.0.0</since>
        private void OnPublishClicked(object sender, RoutedEventArgs e)
        {
            // Nothing happens until a list is selected.
            var selectedList = listNames.SelectedItem as WssList;

            if ( selectedList == null ) return;

            var listName = selectedList.Name;
            fileName = txtFileName.Text.Trim();
            // The list box is disabled so the selection stays fixed, because
            // WebClient_UploadDataCompleted reads SelectedItem again to find the list name for the
            // tags.
            listNames.IsEnabled = false;

            if ( !string.IsNullOrEmpty(listName) )
            {
                OnLoadingStart();
                string uploadUrl = string.Format(CultureInfo.CurrentCulture, @"http://{0}/{1}/{2}", Properties.Settings.Default.SiteAddress, listName, fileName);
                var myWebClient = new System.Net.WebClient();
                // Assign any credentials to use when sending the request
                myWebClient.Credentials = new System.Net.NetworkCredential(Properties.Settings.Default.Username, Properties.Settings.Default.Password, Properties.Settings.Default.Domain);
                byte[] buffer;
                // The whole file is read into one buffer before the upload starts, and the stream
                // is closed before the network call.
                using (var uploadFile = new FileStream(fileToPublish, FileMode.Open, FileAccess.Read))
                {
                    buffer = new byte[uploadFile.Length];
                    uploadFile.Read(buffer, 0, buffer.Length);
                }
                // The handler is attached before the upload starts. Because the call is made from
                // the UI thread, WebClient raises the completion event back on that thread, so the
                // handler can touch controls.
                myWebClient.UploadDataCompleted += WebClient_UploadDataCompleted;
                myWebClient.UploadDataAsync(new Uri(uploadUrl), "PUT", buffer);
            }
        }

        private void WebClient_UploadDataCompleted(object sender, System.Net.UploadDataCompletedEventArgs e)
        {
            // A failed upload is shown, and the window closes, as when the lists cannot be loaded.
            if (e.Error != null)
            {
                // ShowConnectionError closes the window, so a failed upload does not go on to
                // update tags.
                ShowConnectionError();
                return;
            }

            var selectedList = listNames.SelectedItem as WssList;

            if ( selectedList == null ) return;
            
            var listName = selectedList.Name;
            var tags = txtTags.Text.Trim();

            // Tags are sent only when the box holds some text. They are stored against the trimmed
            // file name that was saved when Publish was clicked.
            if ( !string.IsNullOrEmpty(tags) )
            {
                sharePointService.UpdateTags(listName, fileName, tags);
            }
             
            OnLoadingStop();
            // The window closes through the tool window's close command, the same path
            // CollaborationUsersList uses.
            ToolWindow.CloseCommand.Execute(null, this);
        }

        /// <summary>
        /// The chosen tag is added to the end of the existing tags. For example, "a,b" plus "c"
        /// gives "a,b,c".
        /// </summary>
        private void TagCloudControl_TagSelectionChanged(object sender, RoutedEventArgs e)
        {
            var selectedTag = e.OriginalSource as string;
            var currentTags = txtTags.Text.Trim();
            var tagsCollection = new List<string>();
            if ( !string.IsNullOrEmpty(currentTags) )
            {
                // Empty entries are dropped, so "a,,b" plus "c" becomes "a,b,c". Duplicates are
                // not removed: choosing "a" again gives "a,b,a".
                var tagsArray = currentTags.Split(new[] {","}, StringSplitOptions.RemoveEmptyEntries);
                tagsCollection.AddRange(tagsArray);
            }
            tagsCollection.Add(selectedTag);
            txtTags.Text = string.Join(",", tagsCollection.ToArray());
        }

        #endregion
    }
}
