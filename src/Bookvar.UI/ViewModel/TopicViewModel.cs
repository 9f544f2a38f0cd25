/*
 * Wraps a topic for the UI, adding a bindable selection flag, a command that opens the topic's
 * hyperlink, and a binding to the topic's position in the current mind map. The hyperlink command
 * is added to the base command list during command setup.
 */
using System.Diagnostics.CodeAnalysis;
using System.Windows.Data;
using System.Windows.Input;
using Bookvar.ApplicationModel;
using Bookvar.ObjectModel;
using Bookvar.ServiceModel;
using Bookvar.UI.Commands;
using Bookvar.Common;
using Size=System.Windows.Size;

namespace Bookvar.UI.ViewModel {
    public class TopicViewModel : TopicViewModelBase {

        private bool isSelected;

        [SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode", Justification = "Used in bindings")]
        public bool IsSelected {
            get { return isSelected; }
            set {
                // The property name comes from the lambda, so it follows renames of IsSelected.
                SetFieldValue(PropertyUtility.GetName(() => IsSelected), ref isSelected, value);
            }
        }

        public TopicViewModel(Topic topic) : base(topic) {
            
        }

        protected override void InitializeCommands() {
            // Calling the base first keeps its commands and appends this one.
            base.InitializeCommands();
            Commands.Add(new NavigateToHyperlinkCommand(this));
        }

        #region Bindings



        /// <summary>
        /// The source is the map that is current when this is called; a later map switch leaves the
        /// binding on the old map.
        /// </summary>
        public BindingBase CreateTopicPositionBinding() {
            // The position is kept in the shown map's TopicPositions, indexed by the topic's ID.
            Binding binding = new Binding("TopicPositions[" + Topic.ID + "]") {
                Source = BookvarApplication.Current.ServiceLayer.GetService<IMindmapService>().CurrentMindMap
            };
            return binding;
        }

        #endregion Bindings

        #region Nested type: NavigateToHyperlinkCommand

        private class NavigateToHyperlinkCommand : CommandModel {
            private readonly TopicViewModel viewModel;

            public NavigateToHyperlinkCommand(TopicViewModel viewModel) :
                base(BookvarCommands.NavigateToHyperlink) {
                this.viewModel = viewModel;
            }

            protected internal override void OnExecute(object sender, ExecutedRoutedEventArgs e) {
                Topic topic;
                // A non-null parameter must be a Topic or the cast throws; null falls back to this
                // view model's topic.
                if (e.Parameter != null) {
                    topic = (Topic)e.Parameter;
                }
                else {
                    topic = viewModel.Topic;
                }
                // The hyperlink text is handed to the system shell.
                System.Diagnostics.Process.Start(topic.Hyperlink.ToString());
            }

            protected internal override void OnCanExecute(object sender, CanExecuteRoutedEventArgs e) {
                // Only this view model's topic is checked, and marking the event handled stops
                // further routing.
                e.CanExecute = viewModel.Topic.Hyperlink != null;
                e.Handled = true;
            }


        }

        #endregion Nested type: NavigateToHyperlinkCommand
    }
}
