/*
 * Builds an animation from its XML element, or from two frames as a two-key linear animation with
 * no element. The XML constructor reads sources, then samplers, then channels. Its keyframes come
 * only from the first channel's sampler, pairing the INPUT source's times with the OUTPUT source's
 * values. MinFrame and MaxFrame scan those keyframes for their range. GetOutput evaluates the
 * animation at a frame by searching consecutive keyframe pairs, so the keyframes must be in
 * ascending frame order.
 */
using System.Collections.Generic;
using System.Xml;



namespace Syvoto.VisualStudio.ColladaNet.Animations {
    public class Animation {
        #region Members
        /// <summary>
        /// Stays null when built by the frame-based constructors, so Preremove then leaves the XML
        /// untouched.
        /// </summary>
        private XmlElement mXmlElement;  //  The xml element
        private string mId;              //  The animation id

        private SourceList mSources = new SourceList();
        private SamplerList mSamplers = new SamplerList();
        private List<Channel> mChannels =
            new List<Channel>();

        /// <summary>
        /// Holds one keyframe per INPUT item of the first channel, in source order.
        /// </summary>
        private List<Keyframe> mKeyFrames =
         new List<Keyframe>();

        /// <summary>
        /// Gets or sets the id of the <see cref="T:Animation"/> 
        /// instance.
        /// </summary>
        /// <value>The id.</value>
        public string Id {
            get { return mId; }
            set { mId = value; }
        }


        /// <summary>
        /// Gets the source list of the <see cref="T:Animation"/> instance.
        /// </summary>
        /// <value>The source list.</value>
        public SourceList Sources {
            get { return mSources; }
        }


        /// <summary>
        /// Gets the sampler list of the <see cref="T:Animation"/> instance.
        /// </summary>
        /// <value>The sampler list.</value>
        public SamplerList Samplers {
            get { return mSamplers; }
        }


        /// <summary>
        /// Gets the channel list of the <see cref="T:Animation"/> instance.
        /// </summary>
        /// <value>The channel list.</value>
        public List<Channel> Channels {
            get { return mChannels; }
        }


        /// <summary>
        /// Gets the keyframe list of the <see cref="T:Animation"/> instance.
        /// </summary>
        /// <value>The keyframe list.</value>
        public List<Keyframe> KeyFrames {
            get { return mKeyFrames; }
        }

        /// <summary>
        /// NaN marks that no keyframe has been seen yet, so an empty list returns NaN. For frames
        /// 2.5, 0 and 1 the result is 0.
        /// </summary>
        public float MinFrame {
            get {
                float frame = float.NaN;
                foreach(Keyframe keyframe in mKeyFrames) {
                    if (float.IsNaN(frame) || keyframe.Frame < frame)
                        frame = keyframe.Frame;
                }
                return frame;
            }
        }

        /// <summary>
        /// Mirrors MinFrame with a greater-than test; for frames 2.5, 0 and 1 the result is 2.5,
        /// and an empty list gives NaN.
        /// </summary>
        public float MaxFrame {
            get {
                float frame = float.NaN;
                foreach(Keyframe keyframe in mKeyFrames) {
                    if (float.IsNaN(frame) || keyframe.Frame > frame)
                        frame = keyframe.Frame;
                }
                return frame;
            }
        }
        #endregion


        #region Constructors
        /// <summary>
        /// Initializes a new instance of the <see cref="T:Animation"/> class.
        /// </summary>
        /// <param name="element">The XmlElement instance.</param>
        public Animation(XmlElement element) {
            mXmlElement = element;

            if (element.HasAttribute("id"))
                mId = element.Attributes["id"].Value;

            // GetElementsByTagName searches all descendants, not just direct children, so elements
            // nested deeper under this one are collected too.
            foreach (XmlElement sourceElement in
             element.GetElementsByTagName("source"))
                mSources.Add(new Source(sourceElement));

            foreach (XmlElement samplerElement in
             element.GetElementsByTagName("sampler"))
                mSamplers.Add(new Sampler(samplerElement, this));

            foreach (XmlElement channelElement in
             element.GetElementsByTagName("channel"))
                mChannels.Add(new Channel(channelElement, this));

            // parse keyframes
            foreach (Channel channel in mChannels) {
                // INPUT and OUTPUT are dereferenced without a null check, so a sampler lacking
                // either fails here; only INTERPOLATION may be absent.
                Input inputInput =
                    channel.Sampler.Inputs.Find(InputSemantic.INPUT),
                    outputInput =
                        channel.Sampler.Inputs.Find(InputSemantic.OUTPUT),
                    interpInput =
                        channel.Sampler.Inputs.Find(InputSemantic.INTERPOLATION);

                // The INPUT source's item count sets the keyframe count, and the OUTPUT and
                // INTERPOLATION sources are read at the same index i.
                for (int i = 0; i < inputInput.Source.ItemCount; i++) {
                    float frame = (float)inputInput.Source[i];
                    object val = outputInput.Source[i];
                    KeyframeOutput output = KeyframeOutput.Create(val);

                    // With no INTERPOLATION input every key is LINEAR. Otherwise item i is passed
                    // as a string, so a non-string item reaches Parse as null.
                    InterpolationType type = interpInput == null ?
                     InterpolationType.LINEAR : Interpolation.Parse(
                     interpInput.Source[i] as string);

                    mKeyFrames.Add(new Keyframe(frame, output, type));
                }

                // The keyframes are those of the first channel, the one the animation is grouped by
                break;
            }
        }


        /// <summary>
        /// Both keys get a float output of 0, so every frame between them evaluates to 0.
        /// </summary>
        public Animation(float frame0, float frame1) :
         this(frame0, new KeyframeFloatOutput(0), frame1,
         new KeyframeFloatOutput(0)) {
        }

        public Animation(float frame0, KeyframeOutput output0,
         float frame1, KeyframeOutput output1) {
            mKeyFrames.Add(new Keyframe(frame0, output0,
             InterpolationType.LINEAR));
            mKeyFrames.Add(new Keyframe(frame1, output1,
             InterpolationType.LINEAR));
        }
        #endregion


        #region Methods
        /// <summary>
        /// For keys at frames 0 and 10, frame 5 interpolates between them using key 0's
        /// interpolation type. Frame 10 returns key 10's stored output object itself. Frame 12, or
        /// fewer than two keys, gives null.
        /// </summary>
        public KeyframeOutput GetOutput(float frame) {
            for (int i = 0; i < mKeyFrames.Count - 1; i++) {
                float frame0 = mKeyFrames[i].Frame;
                float frame1 = mKeyFrames[i + 1].Frame;

                if (frame == frame0)
                    return mKeyFrames[i].Output;

                if (frame == frame1)
                    return mKeyFrames[i + 1].Output;

                // Strict bounds, because exact hits on either key already returned above.
                if (frame0 < frame && frame < frame1) {
                    KeyframeOutput output0 = mKeyFrames[i].Output,
                        output1 = mKeyFrames[i + 1].Output;

                    return KeyframeOutput.Interpolate(frame,
                     frame0, output0, frame1, output1,
                     mKeyFrames[i].Interpolation);
                }
            }

            return null;
        }

        /// <summary>
        /// Detaches this animation's element from its parent node in the document.
        /// </summary>
        public void Preremove() {
            if (mXmlElement != null)
                mXmlElement.ParentNode.RemoveChild(mXmlElement);
        }
        #endregion
    }
}
