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
            // The manager's event holds a reference to this window until Close removes the
            // handler.
            collaborationManager.CollaborationStopped += OnCollaborationStopped;
        }

        #endregion

        #region Methods

        private void OnCollaborationStopped(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// This hides rather than overrides the base Close. Only calls made through this type
        /// remove the handler.
        /// </summary>
        public new void Close()
        {
            collaborationManager.CollaborationStopped -= OnCollaborationStopped;
            ToolWindow.CloseCommand.Execute(null, this);
        }

        #endregion
    }
}
