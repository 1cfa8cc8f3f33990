// Stand-in for the Google Mobile Ads plug-in (GoogleMobileAds.Api), an ad service that cannot be had
// here: no ad server; a banner loads blank at once and nothing is drawn. Banners stay in shown until
// destroyed, as native views do.
using System;
using System.Collections.Generic;

namespace GoogleMobileAds.Api {

    public static class MobileAds {
        /// <summary>
        /// Only prints the id here; the real Initialize starts the ads SDK.
        /// </summary>
        public static void Initialize(string appId) {
            Console.WriteLine("[ads] mobile ads initialized: " + appId);
        }
    }

    public class AdSize {
        public static readonly AdSize SmartBanner = new AdSize();
    }

    public enum AdPosition {
        Bottom
    }

    public class AdFailedToLoadEventArgs : EventArgs {
        public string Message;
    }

    public class CustomNativeEventArgs : EventArgs {
    }

    public class BannerView {
        public event EventHandler<EventArgs> OnAdLoaded;
        public event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;
        public event EventHandler<EventArgs> OnAdOpening;
        public event EventHandler<EventArgs> OnAdClosed;
        public event EventHandler<EventArgs> OnAdLeavingApplication;
        public static List<BannerView> shown = new List<BannerView>();
        private string adUnitId;

        public BannerView(string adUnitId, AdSize adSize, AdPosition position) {
            this.adUnitId = adUnitId;
        }

        /// <summary>
        /// Here OnAdLoaded is raised at once inside LoadAd and OnAdFailedToLoad never fires,
        /// whereas the real plug-in loads over the network and raises these events later.
        /// </summary>
        public void LoadAd(AdRequest request) {
            Console.WriteLine("[ads] banner loaded, blank: " + adUnitId);
            shown.Add(this);
            if (OnAdLoaded != null) {
                OnAdLoaded(this, EventArgs.Empty);
            }
        }

        public void Destroy() {
            Console.WriteLine("[ads] banner destroyed: " + adUnitId);
            shown.Remove(this);
        }
    }

    public class AdRequest {
        public const string TestDeviceSimulator = "SIMULATOR";
        public List<string> testDevices = new List<string>();
        public List<string> keywords = new List<string>();
        public Dictionary<string, string> extras = new Dictionary<string, string>();
        public Gender gender;
        public DateTime? birthday;
        public bool? childDirected;

        public class Builder {
            private AdRequest request = new AdRequest();

            public Builder AddTestDevice(string deviceId) {
                request.testDevices.Add(deviceId);
                return this;
            }

            public Builder AddKeyword(string keyword) {
                request.keywords.Add(keyword);
                return this;
            }

            public Builder SetGender(Gender gender) {
                request.gender = gender;
                return this;
            }

            public Builder SetBirthday(DateTime birthday) {
                request.birthday = birthday;
                return this;
            }

            public Builder TagForChildDirectedTreatment(bool childDirected) {
                request.childDirected = childDirected;
                return this;
            }

            public Builder AddExtra(string key, string value) {
                request.extras[key] = value;
                return this;
            }

            public AdRequest Build() {
                return request;
            }
        }
    }
}
