/*
 * Reads a mind map aloud, depth first, speaking a topic's name and then each subtopic's subtree in
 * order, all through one synthesizer per Execute call. Info describes the add-in with a name,
 * group, description and resource image.
 */
using System.AddIn;
using Bookvar.Common;
using Bookvar.AddIns.AddInViews;
using Bookvar.ObjectModel;
using System.Speech.Synthesis;

namespace Bookvar.AddIns.Speech
{
    [AddIn("Bookvar Speech AddIn", Version = "1.0.0.0")]
    public class SpeechAddin : BookvarAddinView
    {
        public override void Execute(Topic topic)
        {
            if (topic == null)
                return;
            // The using block disposes the synthesizer once the whole tree has been read.
            using (SpeechSynthesizer synth = new SpeechSynthesizer())
            {
                SpeakRecursive(topic, synth);
            }
        }

        private static void SpeakRecursive(Topic topic, SpeechSynthesizer synthesizer)
        {
            // Speak is synchronous, so each name finishes before its subtopics start.
            synthesizer.Speak(topic.Name);

            foreach (Topic subTopic in topic.SubTopics)
                SpeakRecursive(subTopic, synthesizer);
        }

        #region Overrides of BookvarAddinView

        public override AddinInfo Info
        {
            get
            {
                // Each get builds a new AddinInfo.
                AddinInfo info = new AddinInfo();
                info.Name = "Speech";
                info.Group = "Multimedia";
                info.Description = "Read out the mind map";
                info.Image = AssemblyUtility.LoadImageFromResources(typeof(SpeechAddin).Assembly, "Bookvar.AddIns.Speech.Speech.png");
                return info;
            }
        }

        #endregion
    }
}
