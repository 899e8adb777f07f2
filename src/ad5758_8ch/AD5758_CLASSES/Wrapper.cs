/*
 * Creates the objects for one channel: each Wrapper makes its own status queue, passes it to a new
 * RadFormPopup, gives the form the index as an int, then builds a disabled channel record whose
 * Number is that same index.
 */
using System.Collections.Concurrent;
using ad5758_8ch;

namespace AD5758_CLASSES
{
    public enum CHANNEL_INDEX
    {
        ChannelIndex_0 = 0,
        ChannelIndex_1,
        ChannelIndex_2,
        ChannelIndex_3,
        ChannelIndex_4,
        ChannelIndex_5,
        ChannelIndex_6,
        ChannelIndex_7,
        /// <summary>
        /// Implicit numbering makes this 8, one past the last channel index.
        /// </summary>
        ChannelIndex_EVERYTHING
    }

    public class Wrapper
    {
        public ConcurrentQueue<ad5758channel> statusDataQueue;
        public RadFormPopup form;
        public ad5758channel channel;

        public Wrapper(CHANNEL_INDEX index)
        {
            statusDataQueue = new ConcurrentQueue<ad5758channel>();
            form = new RadFormPopup(statusDataQueue);
            form.updateIndex((int)index);
            channel = new ad5758channel
            {
                Number = (int)index,
                Enabled = false,
                Ppc = false,
                Mode = 0,
                OutValue = 0,
                VdpcValue = 0,
                TempHexValue = 2703
            };
        }
    }
}
