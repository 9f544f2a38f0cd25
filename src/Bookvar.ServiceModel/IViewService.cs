using Bookvar.ObjectModel;

namespace Bookvar.ServiceModel
{
    /// <summary>
    /// Zooms, pans and centres the map view.
    /// </summary>
    public interface IViewService
    {
        double Zoom { get; set; }

        void CenterTopic(Topic topic);

        void CenterTopic(Topic topic, bool useAnimation);

        void InitializeDragBehavior();
    }
}
