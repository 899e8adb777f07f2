// Stand-in for the GoogleAnalytics tracking library (a tracking service, not rebuilt): it builds
// the measurement hits it is asked for, fills in the tracker and platform fields, and keeps them
// in SentHits. Nothing goes over the network.
using System;
using System.Collections.Generic;
using System.Globalization;

namespace GoogleAnalytics
{
    public struct Dimensions
    {
        public Dimensions(int width, int height) : this()
        {
            this.Width = width;
            this.Height = height;
        }

        public int Width { get; private set; }
        public int Height { get; private set; }
    }

    /// <summary>What the program reports about the machine it runs on.</summary>
    public interface IPlatformInfoProvider
    {
        string AnonymousClientId { get; }
        int? ScreenColors { get; }
        Dimensions? ScreenResolution { get; }
        string UserAgent { get; }
        string UserLanguage { get; }
        Dimensions? ViewPortResolution { get; }
        event EventHandler ScreenResolutionChanged;
        event EventHandler ViewPortResolutionChanged;
        void OnTracking();
    }

    /// <summary>Builds the parameters of one hit.</summary>
    public class HitBuilder
    {
        private readonly Dictionary<string, string> data = new Dictionary<string, string>();

        private HitBuilder(string hitType)
        {
            this.data["t"] = hitType;
        }

        private HitBuilder Set(string key, string value)
        {
            if (value != null) this.data[key] = value;
            return this;
        }

        public static HitBuilder CreateCustomEvent(string category, string action, string label, long value)
        {
            return new HitBuilder("event").Set("ec", category).Set("ea", action).Set("el", label).Set("ev", value.ToString(CultureInfo.InvariantCulture));
        }

        public static HitBuilder CreateException(string description, bool isFatal)
        {
            return new HitBuilder("exception").Set("exd", description).Set("exf", isFatal ? "1" : "0");
        }

        public static HitBuilder CreateTiming(string category, string variable, TimeSpan? timing, string label)
        {
            return new HitBuilder("timing").Set("utc", category).Set("utv", variable).Set("utl", label)
                .Set("utt", timing.HasValue ? ((long)timing.Value.TotalMilliseconds).ToString(CultureInfo.InvariantCulture) : null);
        }

        public static HitBuilder CreateScreenView(string screenName)
        {
            return new HitBuilder("screenview").Set("cd", screenName);
        }

        public IDictionary<string, string> Build()
        {
            return new Dictionary<string, string>(this.data);
        }
    }

    /// <summary>Completes each hit with the tracker's and the platform's fields and keeps it.</summary>
    public class Tracker
    {
        private readonly string propertyId;
        private readonly IPlatformInfoProvider platform;

        internal Tracker(string propertyId, IPlatformInfoProvider platform)
        {
            this.propertyId = propertyId;
            this.platform = platform;
            this.SentHits = new List<IDictionary<string, string>>();
        }

        public string AppName { get; set; }
        public string AppVersion { get; set; }
        public bool AnonymizeIP { get; set; }
        /// <summary>
        /// This list grows with each Send and is never cleared. The real library's tracker has no
        /// such list and posts each hit to the Google Analytics collection service instead.
        /// </summary>
        public IList<IDictionary<string, string>> SentHits { get; private set; }

        public void Send(IDictionary<string, string> parameters)
        {
            this.platform.OnTracking();
            Dictionary<string, string> hit = new Dictionary<string, string>(parameters);
            hit["v"] = "1";
            hit["tid"] = this.propertyId;
            hit["cid"] = this.platform.AnonymousClientId;
            if (this.AppName != null) hit["an"] = this.AppName;
            if (this.AppVersion != null) hit["av"] = this.AppVersion;
            if (this.AnonymizeIP) hit["aip"] = "1";
            if (this.platform.UserLanguage != null) hit["ul"] = this.platform.UserLanguage;
            if (this.platform.ScreenResolution.HasValue) hit["sr"] = this.platform.ScreenResolution.Value.Width + "x" + this.platform.ScreenResolution.Value.Height;
            this.SentHits.Add(hit);
        }
    }

    public class TrackerManager
    {
        private readonly IPlatformInfoProvider platform;

        public TrackerManager(IPlatformInfoProvider platformInfoProvider)
        {
            this.platform = platformInfoProvider;
        }

        public Tracker CreateTracker(string propertyId)
        {
            return new Tracker(propertyId, this.platform);
        }
    }
}
