// Plain stand-in for the Google Mobile Ads plug-in: an ad request and its builder.
using System;
using System.Collections.Generic;

namespace GoogleMobileAds.Api
{
    public enum Gender { Unknown, Male, Female }

    public class AdRequest
    {
        public List<string> Keywords { get; } = new List<string>();
        public List<string> TestDevices { get; } = new List<string>();
        public DateTime? Birthday { get; private set; }
        public Gender? Gender { get; private set; }
        public bool? TagForChildDirectedTreatment { get; private set; }
        public Dictionary<string, string> Extras { get; } = new Dictionary<string, string>();

        public class Builder
        {
            readonly AdRequest request = new AdRequest();
            public Builder AddKeyword(string keyword) { request.Keywords.Add(keyword); return this; }
            public Builder AddTestDevice(string deviceId) { request.TestDevices.Add(deviceId); return this; }
            public Builder SetBirthday(DateTime birthday) { request.Birthday = birthday; return this; }
            public Builder SetGender(Gender gender) { request.Gender = gender; return this; }
            public Builder TagForChildDirectedTreatment(bool tag) { request.TagForChildDirectedTreatment = tag; return this; }
            public Builder AddExtra(string key, string value) { request.Extras[key] = value; return this; }
            /// <summary>
            /// Build returns the builder's own request, so later builder calls still change it; the
            /// plug-in's Build copies the values into a new AdRequest.
            /// </summary>
            public AdRequest Build() => request;
        }
    }
}
