/*
 * Hosts the map editor: it registers the map panel with its adorner and view services, keeps the
 * panel showing whichever map the mindmap service calls current, and creates a fresh map at start.
 * Menu handlers open, save and publish maps, open tool windows owned by this window, and start or
 * join collaboration sessions. Ctrl+Tab drives a map switcher through handlers that share the
 * switchMaps field. Add-ins found at startup become menu items that act on the selected topic, or
 * on the main topic when none is selected.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using Bookvar.AddIn;
using Bookvar.ApplicationModel;
using Bookvar.Collaboration;
using Bookvar.ObjectModel;
using Bookvar.ServiceModel;
using Bookvar.UI;
using Bookvar.UI.Adorners;
using Bookvar.UI.ViewModel;
using BookvarWpf.Windows;
using BookvarWpf.Windows.Collaboration;
using OpenFileDialog = Microsoft.Win32.OpenFileDialog;
using SaveFileDialog = Microsoft.Win32.SaveFileDialog;

namespace BookvarWpf
{
    /// <summary>
    /// The main window: the map panel with its zoom, and the menu that reaches every job.
    /// </summary>
    public partial class MainWindow
    {
        private const string MapFilter = "Bookvar maps (*.bvr)|*.bvr";
        /// <summary>
        /// This field is read once when the window is built, whereas the static properties below
        /// look up the service layer again on every access.
        /// </summary>
        private readonly IBookvarServiceProvider services = BookvarApplication.Current.ServiceLayer;
        /// <summary>
        /// Set each time the switcher opens and used by its key and double-click handlers; after
        /// the switcher closes, the field still refers to it.
        /// </summary>
        private SwitchMaps switchMaps;

        public MainWindow()
        {
            // InitializeComponent must run first, because it creates mapPanel, zoomSlider and
            // scrollViewer, which are null before it runs.
            InitializeComponent();
            services.AddService(mapPanel);
            services.AddService<IAdornerService>(new AdornerService(mapPanel));
            var viewService = new ViewService(mapPanel, zoomSlider, scrollViewer);
            viewService.InitializeDragBehavior();
            services.AddService<IViewService>(viewService);
            ViewModelBase.AddCommandAndInputBindings(this, new ViewModelBase());

            // These subscriptions come before OnNewClicked, so a change raised for the first map
            // already reaches the panel.
            MindmapService.CurrentMindMapChanged += (sender, e) => mapPanel.Mindmap = MindmapService.CurrentMindMap;
            PersistenceService.Saving += OnSaving;
            CollaborationManager.ConnectionToServerLost += (sender, e) => ErrorService.ShowError("The connection to the collaboration host was lost.");
            CollaborationManager.ServerStopped += (sender, e) => ErrorService.ShowError("The collaboration host stopped the session.");
            OnNewClicked(this, null);
            LoadAddins();
        }

        private static IMindmapService MindmapService
        {
            get { return BookvarApplication.Current.ServiceLayer.GetService<IMindmapService>(); }
        }

        private static IPersistenceService PersistenceService
        {
            get { return BookvarApplication.Current.ServiceLayer.GetService<IPersistenceService>(); }
        }

        private static ICollaborationManager CollaborationManager
        {
            get { return BookvarApplication.Current.ServiceLayer.GetService<ICollaborationManager>(); }
        }

        private static IErrorService ErrorService
        {
            get { return BookvarApplication.Current.ServiceLayer.GetService<IErrorService>(); }
        }

        private MindMap CurrentMap
        {
            get { return MindmapService.CurrentMindMap; }
        }

        private Topic SelectedTopic
        {
            // Falls back to the main topic, so notes, attachments and add-ins act on the map root
            // when nothing is selected.
            get { return mapPanel.SelectedTopic ?? CurrentMap.MainTopic; }
        }

        private void ShowTool(Window window)
        {
            // An owned window stays above this one and closes with it; Show keeps it modeless, so
            // the map stays usable.
            window.Owner = this;
            window.Show();
        }

        #region Maps

        private void OpenMap(MindMap map)
        {
            // The map is added before it becomes current, so it is already in the loaded list by
            // the time it is made current.
            MindmapService.LoadedMindMaps.Add(map);
            MindmapService.CurrentMindMap = map;
        }

        private void OnNewClicked(object sender, RoutedEventArgs e)
        {
            var map = new MindMap("Central topic");
            PersistenceService.RegisterMindmapForPersistence(map);
            OpenMap(map);
        }

        private void OnOpenClicked(object sender, RoutedEventArgs e)
        {
            var dialog = new OpenFileDialog { Filter = MapFilter };
            if (dialog.ShowDialog(this) != true)
            {
                return;
            }
            // A file that is already open is brought to the front instead of being loaded as a
            // second copy.
            MindMap open = PersistenceService.GetLoadedMapByFilePath(dialog.FileName);
            if (open != null)
            {
                MindmapService.CurrentMindMap = open;
                return;
            }
            // An empty map registered with the path gives the persistence layer a key to load by;
            // the map that gets opened is the one LoadMapFromPersistence returns.
            var map = new MindMap();
            PersistenceService.RegisterMindmapForPersistence(map, dialog.FileName);
            OpenMap(PersistenceService.LoadMapFromPersistence(map.Key));
        }

        private void OnSaveClicked(object sender, RoutedEventArgs e)
        {
            Save(false);
        }

        private void OnSaveAsClicked(object sender, RoutedEventArgs e)
        {
            Save(true);
        }

        /// <summary>
        /// Saves the current map, asking for a file when it has none or when asked to.
        /// </summary>
        private bool Save(bool askFileName)
        {
            MindMap map = CurrentMap;
            // Save As always asks for a file; a plain Save asks only while the map's file name is
            // null or empty.
            if (askFileName || string.IsNullOrEmpty(map.FileName))
            {
                // Proposes the main topic's name, so a map whose root is Plans is first offered as
                // Plans; the chosen path is registered before the save writes to it.
                var dialog = new SaveFileDialog { Filter = MapFilter, FileName = map.MainTopic.Name };
                if (dialog.ShowDialog(this) != true)
                {
                    return false;
                }
                PersistenceService.RegisterMindmapForPersistence(map, dialog.FileName);
            }
            if (!PersistenceService.SaveMapToPersistence(map))
            {
                ErrorService.ShowError("The map could not be saved to " + map.FileName + ".");
                // Returning false on a cancelled dialog or a failed save lets Publish stop before
                // it uses a file that is missing or out of date.
                return false;
            }
            return true;
        }

        private void OnSaving(object sender, SavingEventArgs e)
        {
            // Only the current map is on the panel, so rendering the panel for any other map being
            // saved would picture the wrong map.
            if (e.Map == CurrentMap)
            {
                SaveThumbnail(e.Map);
            }
        }

        /// <summary>
        /// Renders the map panel into a JPEG picture that becomes the map's thumbnail.
        /// </summary>
        private void SaveThumbnail(MindMap map)
        {
            // Clamped to 1 because the size is 0 before layout, and RenderTargetBitmap rejects a
            // zero size.
            int width = (int)Math.Max(1, mapPanel.ActualWidth);
            int height = (int)Math.Max(1, mapPanel.ActualHeight);
            var bitmap = new RenderTargetBitmap(width, height, 96, 96, PixelFormats.Pbgra32);
            bitmap.Render(mapPanel);
            // Shrinks the longer side to at most 360 and never enlarges: 1200 by 800 gives a scale
            // of 0.3 and a 360 by 240 picture, while 300 by 200 stays at scale 1.
            double scale = Math.Min(1, 360.0 / Math.Max(width, height));
            var encoder = new JpegBitmapEncoder();
            encoder.Frames.Add(BitmapFrame.Create(new TransformedBitmap(bitmap, new ScaleTransform(scale, scale))));
            // GetTempFileName creates an empty file with a new name on each call, and File.Create
            // then overwrites it, so every thumbnail gets its own file.
            string path = Path.GetTempFileName();
            using (FileStream stream = File.Create(path))
            {
                encoder.Save(stream);
            }
            map.MainTopic.Thumbnail = path;
        }

        private void OnSwitchMapsClicked(object sender, RoutedEventArgs e)
        {
            ShowSwitchMaps();
        }

        private void ShowSwitchMaps()
        {
            // The current map's thumbnail is refreshed first so the switcher shows its latest
            // state.
            SaveThumbnail(CurrentMap);
            switchMaps = new SwitchMaps(MindmapService.LoadedMindMaps) { Owner = this };
            switchMaps.SetCurrentMap(CurrentMap);
            // The selection starts one map past the current one, so a single Ctrl+Tab followed by
            // releasing Ctrl switches to the next map.
            switchMaps.MoveToNextMap();
            switchMaps.lstMaps.MouseDoubleClick += (sender, e) => FinishSwitchMaps();
            switchMaps.PreviewKeyDown += OnSwitchMapsKeyDown;
            switchMaps.KeyUp += OnSwitchMapsKeyUp;
            // Show, not ShowDialog, so this method returns at once and the switch happens later in
            // the key-up or double-click handler.
            switchMaps.Show();
        }

        /// <summary>
        /// Ctrl+Tab opens the switcher and moves to the next map; releasing Ctrl switches to it.
        /// </summary>
        protected override void OnPreviewKeyDown(KeyEventArgs e)
        {
            base.OnPreviewKeyDown(e);
            // Modifiers must be exactly Control, so Ctrl+Shift+Tab is ignored; marking the event
            // handled stops Tab from moving focus.
            if (e.Key == Key.Tab && Keyboard.Modifiers == ModifierKeys.Control)
            {
                ShowSwitchMaps();
                e.Handled = true;
            }
        }

        /// <summary>
        /// Each further Tab pressed while Ctrl is held moves one map on; the key-up of a Tab does not.
        /// </summary>
        private void OnSwitchMapsKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Tab && Keyboard.Modifiers == ModifierKeys.Control)
            {
                switchMaps.MoveToNextMap();
                e.Handled = true;
            }
        }

        private void OnSwitchMapsKeyUp(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.LeftCtrl || e.Key == Key.RightCtrl)
            {
                FinishSwitchMaps();
            }
        }

        private void FinishSwitchMaps()
        {
            // The index is read before Close. A value of -1 means nothing is selected, and the
            // current map stays. The index is used in LoadedMindMaps, the list the switcher was
            // built from.
            int index = switchMaps.lstMaps.SelectedIndex;
            switchMaps.Close();
            if (index >= 0)
            {
                MindmapService.CurrentMindMap = MindmapService.LoadedMindMaps[index];
            }
        }

        private void OnPublishClicked(object sender, RoutedEventArgs e)
        {
            // Saving first gives PublishMap a file that exists and holds the current state; after
            // a cancelled or failed save no publish window appears.
            if (Save(false))
            {
                ShowTool(new PublishMap(CurrentMap.FileName));
            }
        }

        #endregion

        #region Topics

        private void OnNotesClicked(object sender, RoutedEventArgs e)
        {
            ShowTool(new AddNotesWindow(SelectedTopic));
        }

        private void OnAttachmentsClicked(object sender, RoutedEventArgs e)
        {
            ShowTool(new AddAttachmentsWindow(SelectedTopic, CurrentMap));
        }

        private void OnLiveImagesClicked(object sender, RoutedEventArgs e)
        {
            ShowTool(new LiveImagesWindow());
        }

        private void OnConsoleClicked(object sender, RoutedEventArgs e)
        {
            ShowTool(new ConsoleWindow());
        }

        #endregion

        #region Add-ins

        /// <summary>
        /// Lists the add-ins found in the pipeline; each runs on the selected topic. An editable
        /// add-in's resulting topic becomes a subtopic of it, its pictures stored with the map.
        /// </summary>
        private void LoadAddins()
        {
            var addinService = services.GetService<IAddinService>();
            try
            {
                // The store is rebuilt first so that add-ins added since the last run are found.
                addinService.RebuildAddinStore();
                foreach (BookvarHostView addin in addinService.LoadAddins<BookvarHostView>())
                {
                    // SelectedTopic is read when the item is clicked, not when it is built, so
                    // each click acts on the topic selected at that moment.
                    AddAddinMenuItem(addin.GetInfo(), () => addin.Execute(SelectedTopic));
                }
                foreach (EditableBookvarHostView addin in addinService.LoadAddins<EditableBookvarHostView>())
                {
                    // An editable add-in returns a topic, and AddTopic attaches it under the
                    // selected topic; a null result adds nothing.
                    AddAddinMenuItem(addin.GetInfo(), () => AddTopic(addin.Execute(SelectedTopic)));
                }
            }
            catch (InvalidOperationException exception)
            {
                // Only InvalidOperationException is caught here, and items added before the
                // failure stay in the menu.
                ErrorService.ShowError("The add-ins could not be loaded: " + exception.Message);
            }
        }

        private void AddAddinMenuItem(AddinInfo info, Action run)
        {
            var item = new MenuItem { Header = info.Group + ": " + info.Name, ToolTip = info.Description };
            if (info.Image != null)
            {
                var picture = new BitmapImage();
                picture.BeginInit();
                // The MemoryStream is not disposed, since the image may still read from it after
                // EndInit.
                picture.StreamSource = new MemoryStream(info.Image);
                picture.EndInit();
                item.Icon = new Image { Source = picture, Width = 16, Height = 16 };
            }
            item.Click += (sender, e) => run();
            addinsMenu.Items.Add(item);
        }

        private void AddTopic(Topic topic)
        {
            if (topic == null)
            {
                return;
            }
            // Resources are stored before the topic is attached, so the topic enters the map with
            // its bytes already written under the map's key.
            StoreResources(topic);
            Topic parent = SelectedTopic;
            topic.Parent = parent;
            parent.SubTopics.Add(topic);
            // Called after both links are set, so whatever reacts to the change sees the new
            // subtopic under its parent.
            CurrentMap.OnTopicChanged(parent);
        }

        private void StoreResources(Topic topic)
        {
            // Each resource that has bytes is saved under the current map's key, and its bytes are
            // then cleared, so a second pass skips it and the bytes are not kept in memory. The
            // recursion below does the same for every subtopic.
            foreach (Resource resource in topic.Resources.Where(r => r.ResourceBytes != null))
            {
                PersistenceService.SaveFileResourceToPersistence(CurrentMap.Key, resource, new MemoryStream(resource.ResourceBytes));
                resource.ResourceBytes = null;
            }
            foreach (Topic subTopic in topic.SubTopics)
            {
                StoreResources(subTopic);
            }
        }

        #endregion

        #region Collaboration

        private void OnHostClicked(object sender, RoutedEventArgs e)
        {
            try
            {
                // Hosts the current map under the Windows user name; if this call or opening the
                // windows fails, an error is shown and nothing more opens.
                CollaborationManager.StartServer(Environment.UserName, CurrentMap);
                ShowTool(new CollaborationUsersList());
                ShowTool(new CollaborationChat());
            }
            catch (Exception exception)
            {
                ErrorService.ShowError("The session could not be started: " + exception.Message);
            }
        }

        private void OnConnectClicked(object sender, RoutedEventArgs e)
        {
            var connect = new ConnectToServer();
            connect.ConnectClicked += OnConnectToServer;
            ShowTool(connect);
        }

        /// <summary>
        /// Joins the host named in the connect window (a host name takes the port and path of
        /// the addr setting), then opens the host's map with the chat and the users list.
        /// </summary>
        private void OnConnectToServer(object sender, ConnectClickedEventArgs e)
        {
            var connect = (ConnectToServer)sender;
            string address = e.Host;
            if (!address.Contains("://"))
            {
                var builder = new UriBuilder(System.Configuration.ConfigurationManager.AppSettings["addr"]) { Host = e.Host };
                address = builder.Uri.ToString();
            }
            // The callback can run off the UI thread, so its work is posted to the Dispatcher
            // before it touches windows or maps; EndConnectToServer then raises any connection
            // error inside the try.
            CollaborationManager.BeginConnectToServer(address, e.UserName, result => Dispatcher.BeginInvoke(new Action(() =>
                {
                    try
                    {
                        CollaborationManager.EndConnectToServer(result);
                        MindMap map = CollaborationManager.GetMindmap();
                        // If the host sends no map, nothing opens and the connect window stays
                        // open.
                        if (map != null)
                        {
                            PersistenceService.RegisterMindmapForPersistence(map);
                            OpenMap(map);
                            connect.Close();
                            ShowTool(new CollaborationUsersList());
                            ShowTool(new CollaborationChat());
                        }
                    }
                    catch (Exception exception)
                    {
                        // Stops the half-started collaboration before the error is reported.
                        CollaborationManager.StopCollaboration();
                        ErrorService.ShowError("Could not join the session: " + exception.Message);
                    }
                })));
        }

        private void OnChatClicked(object sender, RoutedEventArgs e)
        {
            if (CollaborationManager.CollaborationMode != CollaborationMode.None)
            {
                ShowTool(new CollaborationChat());
            }
        }

        private void OnUsersClicked(object sender, RoutedEventArgs e)
        {
            if (CollaborationManager.CollaborationMode != CollaborationMode.None)
            {
                ShowTool(new CollaborationUsersList());
            }
        }

        private void OnStopCollaborationClicked(object sender, RoutedEventArgs e)
        {
            CollaborationManager.StopCollaboration();
        }

        #endregion
    }
}
