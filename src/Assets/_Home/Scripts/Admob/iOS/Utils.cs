/*
 * Turns a managed AdRequest into a native iOS request handle. It creates the handle through
 * Externs, then copies keywords, test devices, the optional birthday, gender and child-directed
 * flag, and any extras onto it, and finally tags it with a fixed request-agent string.
 */
using GoogleMobileAds.Api;
using System;
using System.Collections.Generic;

namespace GoogleMobileAds.iOS
{
    internal class Utils
    {
        public Utils()
        {

        }

        public static IntPtr BuildAdRequest(AdRequest request)
        {
            IntPtr requestPtr = Externs.GADUCreateRequest();

            foreach (string keyword in request.Keywords)
            {
                Externs.GADUAddKeyword(requestPtr, keyword);
            }

            foreach (string testDevice in request.TestDevices)
            {
                Externs.GADUAddTestDevice(requestPtr, testDevice);
            }

            // Optional fields are forwarded only when they hold a value, so unset ones never reach
            // the native request.
            if (request.Birthday.HasValue)
            {
                DateTime bday = request.Birthday.GetValueOrDefault();
                Externs.GADUSetBirthday(requestPtr, bday.Year, bday.Month, bday.Day);
            }

            if (request.Gender.HasValue)
            {
                // The gender enum is passed as its underlying int.
                Externs.GADUSetGender(requestPtr, (int)request.Gender.GetValueOrDefault());
            }

            if (request.TagForChildDirectedTreatment.HasValue)
            {
                Externs.GADUTagForChildDirectedTreatment(requestPtr,
                    request.TagForChildDirectedTreatment.GetValueOrDefault());
            }

            foreach (KeyValuePair<string, string> entry in request.Extras)
            {
                Externs.GADUSetExtra(requestPtr, entry.Key, entry.Value);
            }

            Externs.GADUSetRequestAgent(requestPtr, "unity-3.0.5");

            // Nothing here frees the native handle. It goes back to the caller as is.
            return requestPtr;
        }
    }
}
