/*
 * Accepts topics, file lists and two kinds of image info, and on a drop checks them in a fixed
 * order: topic, files, live image info, then plain image info. A topic is repositioned through a
 * ChangeTopicPositionAction. For the other kinds, the topic under the pointer is selected first,
 * then additions go through the action service.
 */
using System.IO;
using System.Net;
using System.Windows;
using System.Windows.Media.Imaging;
using Bookvar.ApplicationModel;
using Bookvar.Common;
using Bookvar.ObjectModel;
using Bookvar.ObjectModel.Actions;
using Bookvar.ServiceModel;
using Bookvar.UI.Actions;
using Bookvar.UI.ViewModel.LiveImages;

namespace Bookvar.UI.DragDrop
{
    /// <summary>
    /// The map panel as a drop target: a dropped topic moves to where it is dropped; a dropped
    /// picture or file is added to the topic under the pointer (the main topic elsewhere).
    /// </summary>
    public class MindMapDropTargetAdvisor : DropTargetAdvisorBase
    {
        public override bool IsValidDataObject(IDataObject obj)
        {
            // Any one of the four formats makes the data valid. DragDropManager uses this same
            // test for feedback and for the drop.
            return obj.GetDataPresent(BookvarDataFormats.Topic.Name) || obj.GetDataPresent(DataFormats.FileDrop) ||
                   obj.GetDataPresent(BookvarDataFormats.ImageInfo.Name) || obj.GetDataPresent(BookvarDataFormats.LiveImageInfo.Name);
        }

        public override void OnDropCompleted(DragEventArgs args, Point dropPoint)
        {
            // The cast means this advisor only works when attached to a MindMapPanel.
            var panel = (MindMapPanel)TargetElement;
            MindMap map = panel.Mindmap;
            IActionService actions = BookvarApplication.Current.ServiceLayer.GetService<IActionService>();
            IDataObject data = args.Data;
            if (data.GetDataPresent(BookvarDataFormats.Topic.Name))
            {
                var presenter = (TopicContentPresenter)data.GetData(BookvarDataFormats.Topic.Name);
                Point offset = GetOffsetPoint(data);
                // Subtracting the grab offset puts the topic's top-left where the dragged
                // presenter's was, clamped at zero. Example: a drop at (50, 30) with an offset of
                // (70, 10) gives (0, 20).
                var position = new TopicPosition(presenter.Topic.ID, System.Math.Max(0, dropPoint.X - offset.X), System.Math.Max(0, dropPoint.Y - offset.Y)) { IsMoved = true };
                actions.Execute(new ChangeTopicPositionAction(presenter.Topic, position, map));
                return;
            }
            // A point outside every topic falls back to the main topic.
            TopicContentPresenter target = panel.FindTopicContentPresenter(dropPoint) ?? panel.MainTopicPresenter;
            panel.SelectTopic(target.Topic);
            if (data.GetDataPresent(DataFormats.FileDrop))
            {
                foreach (string file in (string[])data.GetData(DataFormats.FileDrop))
                {
                    // Each file becomes an image resource or an attachment, named by its file name
                    // only, and its whole content is read into memory.
                    IFileResource resource = FileUtility.IsImage(file)
                        ? (IFileResource)new Resource { ResourceType = ResourceType.Image, FileName = Path.GetFileName(file) }
                        : new Attachment(Path.GetFileName(file));
                    actions.Execute(new AddFileResourceAction(target.Topic, map, resource, File.ReadAllBytes(file)));
                }
            }
            else if (data.GetDataPresent(BookvarDataFormats.LiveImageInfo.Name))
            {
                var info = (LiveImageInfo)data.GetData(BookvarDataFormats.LiveImageInfo.Name);
                // Reuses the thumbnail already loaded in the list and the size it was shown at.
                actions.Execute(new AddWebImageAction(info.ImageInfo, info.ImageSize, info.ThumbnailSource));
            }
            else
            {
                var info = (ImageInfo)data.GetData(BookvarDataFormats.ImageInfo.Name);
                var picture = new BitmapImage();
                using (var web = new WebClient())
                {
                    picture.BeginInit();
                    // OnLoad makes the bitmap decode the whole stream during EndInit. The download
                    // finishes before the action runs.
                    picture.CacheOption = BitmapCacheOption.OnLoad;
                    picture.StreamSource = new MemoryStream(web.DownloadData(info.ImageUri));
                    picture.EndInit();
                }
                actions.Execute(new AddWebImageAction(info, new Size(info.Width, info.Height), picture));
            }
        }
    }
}
