#region Using directives

using System;
using System.Windows;
using System.Windows.Controls;
using Assergs.Windows;
using Bookvar.ApplicationModel;
using Bookvar.Collaboration;

#endregion

namespace BookvarWpf.Windows.Collaboration
{
    /// <since>1.0.0</since>
    public partial class CollaborationUsersList : BookvarToolWindow
    {
        #region Fields

        private readonly ICollaborationManager collaborationManager;

        #endregion

        #region Constructor

        /// <since>1.0.0</since>
        public CollaborationUsersList()
        {
            InitializeComponent();
            collaborationManager = BookvarApplication.Current.ServiceLayer.GetService<ICollaborationManager>();
            DataContext = collaborationManager.CollaborationUsers;
            // The manager's event holds a reference to this window until it closes and the
            // handler is removed.
            collaborationManager.CollaborationStopped += OnCollaborationStopped;
        }

        #endregion

        #region Methods

        private void OnCollaborationStopped(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// This hides rather than overrides the base Close; OnClosed removes the handler however
        /// the window closes.
        /// </summary>
        public new void Close()
        {
            collaborationManager.CollaborationStopped -= OnCollaborationStopped;
            ToolWindow.CloseCommand.Execute(null, this);
        }

        protected override void OnClosed(EventArgs e)
        {
            collaborationManager.CollaborationStopped -= OnCollaborationStopped;
            base.OnClosed(e);
        }

        #endregion
    }
}
