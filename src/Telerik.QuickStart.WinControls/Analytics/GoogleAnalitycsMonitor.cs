/*
 * Sends usage data from the demo application to a Google Analytics tracker. The constructor builds
 * the tracker first, and that step sends one event per machine property before any feature is
 * tracked. Each feature name is split into a category and an action. Those two parts become the
 * event or timing fields, and the action alone keys featureTimings. TrackFeatureStart stores a
 * start time, TrackFeatureEnd turns it into a duration and removes it, and TrackFeatureCancel
 * removes it without a duration.
 */
using GoogleAnalytics;
using System;
using System.Collections.Generic;
using Telerik.WinControls;
using Telerik.WinControls.Analytics;

namespace Telerik.QuickStart.WinControls.Analytics
{
    public class GoogleAnalitycsMonitor : ITraceMonitor
   {
       /// <summary>
       /// Created in CreateGoogleTracker. Every Track method sends through it, so none of them may
       /// run before the constructor has finished.
       /// </summary>
       private GoogleAnalytics.Tracker tracker;
       /// <summary>
       /// Start times of features that have begun but not ended or been cancelled. The key is only
       /// the action part, so "Grid.Sort" and "Chart.Sort" share one entry.
       /// </summary>
       private IDictionary<string, DateTime> featureTimings;
       private PlatformInfoProvider provider;

       public GoogleAnalitycsMonitor()
       {
           // Runs before featureTimings exists; this is fine only because the metadata events do
           // not use it.
           this.CreateGoogleTracker();
            this.featureTimings = new Dictionary<string, DateTime>();
       }

       public void CreateGoogleTracker()
       {
            this.provider = new PlatformInfoProvider();
            TrackerManager manager = new TrackerManager(provider);
            this.tracker = manager.CreateTracker("UA-XXXXXX-X");

            this.tracker.AppName = "WinForms QSF";
            this.tracker.AppVersion = this.provider.ControlsVersion;
            // Every hit sent through this tracker asks for the sender's IP address to be
            // anonymized.
            this.tracker.AnonymizeIP = true;

            this.SendPlatformMetaData();
       }

       private void SendPlatformMetaData()
       {
           // Each metadata event uses the same text as its action and label, with a value of 1.
           tracker.Send(HitBuilder.CreateCustomEvent(".NET Framework", this.provider.NetFrameworkVersion, this.provider.NetFrameworkVersion, 1L).Build());
            tracker.Send(HitBuilder.CreateCustomEvent("Operating System", this.provider.OperatingSystem, this.provider.OperatingSystem, 1L).Build());

            string cpu = string.Format("Number of Processors: {0}", this.provider.CpuCores);
            tracker.Send(HitBuilder.CreateCustomEvent("CPU", cpu, cpu, 1L).Build());

            string archirecture = this.provider.Is64Bits ? "OS Architecture: 64 bits" : "OS Architecture: 32 bits";
            tracker.Send(HitBuilder.CreateCustomEvent("OS Architecture", archirecture, archirecture, 1L).Build());

            string memory = string.Format("Installed Memory: {0}", this.provider.Memory);
            tracker.Send(HitBuilder.CreateCustomEvent("Installed Memory", memory, memory, 1L).Build());

            string dpi = string.Format("System DPI: W={0}; H={1}", this.provider.Dpi.Width, this.provider.Dpi.Height);
            tracker.Send(HitBuilder.CreateCustomEvent("DPI", dpi, dpi, 1L).Build());

            string screens = string.Format("Number of Screens: {0}", this.provider.Screens);
            tracker.Send(HitBuilder.CreateCustomEvent("Screens", screens, screens, 1L).Build());
        }

        public void TrackAtomicFeature(string feature)
        {
            string category;
            string eventAction;
            this.SplitFeatureName(feature, out category, out eventAction);

            // "Grid.Sort" sends category "Grid", action "Sort event", label "Grid.Sort" and value
            // 1.
            IDictionary<string, string> dictionary = HitBuilder.CreateCustomEvent(category, eventAction + " event", feature, 1L).Build();
            this.tracker.Send(dictionary);
        }

        public void TrackError(string feature, System.Exception exception)
        {
            // The description is the feature, a colon, then exception.ToString(), which includes
            // the stack trace. The hit is always marked fatal, and a null exception throws here.
            IDictionary<string, string> dictionary = HitBuilder.CreateException(feature + ":" + exception.ToString(), true).Build();
            this.tracker.Send(dictionary);
        }

        public void TrackFeatureCancel(string feature)
        {
            string category;
            string eventAction;
            this.SplitFeatureName(feature, out category, out eventAction);
            // Dropping the start time means a later TrackFeatureEnd for this action sends a timing
            // with no duration.
            if (featureTimings.ContainsKey(eventAction))
            {
                featureTimings.Remove(eventAction);
            }

            IDictionary<string, string> dictionary = HitBuilder.CreateCustomEvent(category, eventAction + " event.Cancelled", feature, 1L).Build();
            this.tracker.Send(dictionary);
        }

        public void TrackFeatureStart(string feature)
        {
            string category;
            string eventAction;
            this.SplitFeatureName(feature, out category, out eventAction);
            // Starting the same action again overwrites the earlier start time instead of nesting.
            if (!featureTimings.ContainsKey(eventAction))
            {
                featureTimings.Add(eventAction, DateTime.Now);
            }
            else 
            {
                featureTimings[eventAction] = DateTime.Now;
            }

            // The start itself is reported as a timing of zero seconds.
            IDictionary<string, string> dictionary = HitBuilder.CreateTiming(category, eventAction, new TimeSpan?(TimeSpan.FromSeconds(0.0)), null).Build();
            this.tracker.Send(dictionary);
       }

       public void TrackFeatureEnd(string feature)
       {
            string category;
            string eventAction;
            this.SplitFeatureName(feature, out category, out eventAction);
            // Stays null when no start was recorded, for example after a cancel or a second end,
            // so the timing is sent without a duration.
            TimeSpan? diffTime = null;
            if (featureTimings.ContainsKey(eventAction))
            {
                diffTime = DateTime.Now - this.featureTimings[eventAction];
                featureTimings.Remove(eventAction);
            }

			IDictionary<string, string> dictionary = HitBuilder.CreateTiming(category, eventAction, diffTime, null).Build();
            this.tracker.Send(dictionary);
		}

        public void TrackScreenView(string screenView)
        {
            IDictionary<string, string> dictionary = HitBuilder.CreateScreenView(screenView).Build();
            this.tracker.Send(dictionary);
        }

        public void TrackValue(string feature, long value)
        {
            string category;
            string eventAction;
            this.SplitFeatureName(feature, out category, out eventAction);

            IDictionary<string, string> dictionary = HitBuilder.CreateCustomEvent(category, eventAction + " event", feature, value).Build();
            this.tracker.Send(dictionary);
        }

        /// <summary>
        /// Split('.') cuts at every dot. "Grid.Sort.Column" gives "Grid" and "Sort" and drops the
        /// rest. A name without a dot throws IndexOutOfRangeException, and a null name throws
        /// NullReferenceException.
        /// </summary>
        private void SplitFeatureName(string feature, out string category, out string eventAction)
        {
            string[] featureParts = feature.Split('.');

            category = featureParts[0];
            eventAction = featureParts[1];
        }
    }
}
