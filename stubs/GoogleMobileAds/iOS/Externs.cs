// Plain stand-in for the Google Mobile Ads plug-in's native iOS calls: each request is a record
// kept here under its handle, which a host can read back with Request(handle).
using System;
using System.Collections.Generic;

namespace GoogleMobileAds.iOS
{
    internal class RequestRecord
    {
        public List<string> Keywords = new List<string>();
        public List<string> TestDevices = new List<string>();
        public int[] Birthday;
        public int? Gender;
        public bool? ChildDirected;
        public Dictionary<string, string> Extras = new Dictionary<string, string>();
        public string RequestAgent;
    }

    internal class Externs
    {
        static readonly List<RequestRecord> records = new List<RequestRecord>();

        /// <summary>
        /// Handles are 1-based indexes into an in-memory list, 1 for the first request; the
        /// plug-in's Externs call the native iOS library instead.
        /// </summary>
        public static RequestRecord Request(IntPtr handle) => records[(int)handle - 1];

        public static IntPtr GADUCreateRequest()
        {
            records.Add(new RequestRecord());
            return (IntPtr)records.Count;
        }

        public static void GADUAddKeyword(IntPtr request, string keyword) => Request(request).Keywords.Add(keyword);
        public static void GADUAddTestDevice(IntPtr request, string deviceId) => Request(request).TestDevices.Add(deviceId);
        public static void GADUSetBirthday(IntPtr request, int year, int month, int day) => Request(request).Birthday = new[] { year, month, day };
        public static void GADUSetGender(IntPtr request, int genderCode) => Request(request).Gender = genderCode;
        public static void GADUTagForChildDirectedTreatment(IntPtr request, bool childDirected) => Request(request).ChildDirected = childDirected;
        public static void GADUSetExtra(IntPtr request, string key, string value) => Request(request).Extras[key] = value;
        public static void GADUSetRequestAgent(IntPtr request, string requestAgent) => Request(request).RequestAgent = requestAgent;
    }
}
