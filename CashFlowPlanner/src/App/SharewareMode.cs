/*
 * Decides whether the program runs licensed, in a 15-day trial or in evaluation mode. It uses
 * settings values tied together by salted checksums, so edits made by hand fail to match. Mode
 * checks the license first and the trial second, and both checks append to a trace that
 * LicenseIsOk restarts. The class also fetches a license from the activation service and limits
 * how often the buy prompt appears.
 */
using Newtonsoft.Json;
using System;
using System.Text;

using System.Net;

using System.Net.Http;

using CashFlowPlanner.Utils;

namespace CashFlowPlanner.App
{
    public class SharewareMode : HttpPoster
    {
        public enum ModeEnum
        {
            Trial,
            Evaluation,
            Licensed
        }

        readonly int TrialPeriodDays = 15;
        readonly double ShowBuyFormDaysTrialPeriod = 7.0; // 7 days
        readonly double ShowBuyFormDaysAfterTrialPeriod = 1.0; // 1 day
        string _logData = "";

        public SharewareMode()
        {
        }

        ICATCSettings settings { get { return CYRIDORApplication.TheInstance.Settings; } }

        /// <summary>
        /// An empty string clears the trace instead of adding a line.
        /// </summary>
        void _log(string str)
        {
            if (str == "")
            {
                _logData = "";
            }
            else
                _logData += str + "\n";
        }

        public string GetLogData()
        {
            return _logData;
        }

        public ModeEnum Mode
        {
            get
            {
                if (LicenseIsOk())
                    return ModeEnum.Licensed;
                else if (IsTrialPeriod())
                    return ModeEnum.Trial;
                else
                    return ModeEnum.Evaluation;
            }
        }

        public bool LicenseIsOk()
        {
            _log("");
            _log("LicenseIsOk()");
            _log("  ActivationKey = " + settings.ActivationKey);
            _log("  InstallationGUID = " + settings.InstallationGUID.ToString());
            _log("  License = " + settings.License);
            _log("  ActivationDate = " + settings.ActivationDate.ToString());
            _log("  LicenseCheckSum = " + settings.LicenseCheckSum);

            // A blank field means not licensed, and no hashing is done.
            if (settings.ActivationKey == string.Empty ||
                settings.InstallationGUID == Guid.Empty ||
                settings.License == string.Empty ||
                settings.UserName == string.Empty ||
                settings.LicenseCheckSum == string.Empty)
            {
                return false;
            }

            // the user could change activation key manually
            if (!ValidateLicense())
            {
                return false;
            }

            // The stored checksum covers the installation id plus the license text, so a license
            // copied to another installation id fails here.
            string realLicenseCheckSum = CalcLicenseCheckSum();
            _log("  realLicenseCheckSum = " + realLicenseCheckSum);

            if (realLicenseCheckSum != settings.LicenseCheckSum)
            {
                return false;
            }

            return true;
        }

        public bool IsTrialPeriod()
        {
            _log("IsTrialPeriod()");
            _log("  InstallDate = " + settings.InstallDate.ToString());
            _log("  DateUtil.Today = " + DateUtil.Today.ToString());
            _log("  InstallDate.AddDays = " + settings.InstallDate.AddDays(TrialPeriodDays));
            _log("  InstallationGUID = " + settings.InstallationGUID.ToString());
            _log("  InstallCheckSum = " + settings.InstallCheckSum);

            // block after the trial period
            if (DateUtil.Today > settings.InstallDate.AddDays(TrialPeriodDays) ||
                settings.InstallationGUID == Guid.Empty ||
                settings.InstallCheckSum == string.Empty)
            {
                // The cutoff is InstallDate plus 15 days, including the install time of day.
                return false;
            }

            string realInstallCheckSum = CalcInstallCheckSum();
            _log("  realInstallCheckSum = " + realInstallCheckSum);

            // If InstallDate or the id has changed since the checksum was stored, the trial ends.
            if (realInstallCheckSum != settings.InstallCheckSum)
            {
                return false;
            }

            // Example: if GetDaysBetween gives 3, daysLeft is 12. A value above 15 means
            // GetDaysBetween was negative, that is, the install date is after today.
            int daysLeft = calcTrialPeriodDaysLeft();
            _log("  daysLeft = " + daysLeft.ToString());

            // correct the negative date situation
            if (daysLeft < 0 || daysLeft > TrialPeriodDays)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Hashes both strings plus the salt and returns 32 uppercase hex digits. ValidateLicense
        /// lowercases the result before comparing.
        /// </summary>
        public static string calcCheckSum(string str1, string str2)
        {
            var hashSum = CYRIDORHasher.s_hasher.ComputeHash(
                System.Text.Encoding.Default.GetBytes(str1 + str2 + HASH_SALT));
            // for compatibility with .net core
            string sum = BitConverter.ToString(hashSum).Replace("-", "");
            return sum;
        }

        public string CalcLicenseCheckSum()
        {
            return calcCheckSum(settings.InstallationGUID.ToString(), settings.License);
        }

        public string CalcInstallCheckSum()
        {
            // Using ticks ties the checksum to the exact stored install instant, not just its
            // date.
            return calcCheckSum(settings.InstallationGUID.ToString(), settings.InstallDate.Ticks.ToString());
        }

        public string CalcCheckLicenseCheckSum()
        {
            return calcCheckSum(settings.InstallationGUID.ToString(),
                settings.LastCheckLicenseTime.Ticks.ToString());
        }

        public int TrialPeriodDaysLeft
        {
            get
            {
                // Stays zero whenever the trial check fails, including after expiry or on a
                // checksum mismatch.
                int daysLeft = 0;
                if (IsTrialPeriod())
                {
                    daysLeft = calcTrialPeriodDaysLeft();
                }
                return daysLeft;
            }
        }

        private int calcTrialPeriodDaysLeft()
        {
            return TrialPeriodDays - DateUtil.GetDaysBetween(
                settings.InstallDate.Date, DateUtil.Today);
        }

        public string LicenseTitleText
        {
            get
            {
                string text;
                // The Trial branch runs IsTrialPeriod a second time through TrialPeriodDaysLeft,
                // which adds to the trace again.
                switch (Mode)
                {
                    case ModeEnum.Trial:
                        text = string.Format(Res.Str(CultResources.STR_Lic_TrialPeriod), TrialPeriodDaysLeft);
                        break;
                    case ModeEnum.Evaluation:
                        text = Res.Str(CultResources.STR_Lic_EvaluationCopy);
                        break;
                    case ModeEnum.Licensed:
                        text = Res.Str(CultResources.STR_LicensedCopyTo).Trim() + " " + settings.UserName;
                        break;
                    default:
                        text = "";
                        break;
                }
                return text;
            }
        }

        public bool SendActivationRequest()
        {
            string apiURL = string.Format(
                CYRIDORApplication.TheInstance.Settings.ActivationApiUrl,
                  settings.ActivationKey, settings.InstallationGUID.ToString(),
                  settings.UserName);

            // Posts an empty body and blocks. A transport failure propagates to the caller as an
            // exception.
            var task = postAsync(apiURL, "");
            var postResponse = task.Result;
            if (postResponse.StatusCode == HttpStatusCode.OK)
            {
                // The text before the first --- becomes the license: a reply of ABC-def --- note
                // gives ABC-def. If there is no separator, or it sits at position 0, the whole
                // trimmed reply is used.
                int ixSeparator = postResponse.Content.IndexOf("---");
                string activationKey_;
                if (ixSeparator > 0)
                    activationKey_ = postResponse.Content.Substring(0, ixSeparator).Trim();
                else
                    activationKey_ = postResponse.Content.Trim();
                // An OK reply with no text still returns true but saves nothing. The checksum is
                // computed after License is set because it hashes the new value.
                if (activationKey_ != string.Empty)
                {
                    settings.License = activationKey_;
                    settings.ActivationDate = DateTime.Now;
                    settings.LicenseCheckSum = CalcLicenseCheckSum();

                    settings.Save();
                }
                return true;
            }

            return false;
        }

        public bool ValidateLicense()
        {
            // A license reads prefix-checksum. The prefix must re-derive the stored activation
            // key, and the text after the first dash must equal the lowercase hash of installation
            // id plus user name.
            int ixSeparator = settings.License.IndexOf("-");
            if (ixSeparator <= 0)
            {
                return false;
            }
            string unhashed = settings.License.Substring(0, ixSeparator);
            string checkKey = CYRIDORHasher.GetActivationKeyFromUnhash(unhashed);
            if (checkKey != settings.ActivationKey)
            {
                return false;
            }

            string checkSum = settings.License.Substring(ixSeparator + 1);
            string userName = calcCheckSum(settings.InstallationGUID.ToString(),
                settings.UserName);
            userName = userName.ToLower();
            if (userName != checkSum)
            {
                return false;
            }

            return true;
        }

        public bool ShouldShowBuyForm()
        {
            if (LicenseIsOk())
            {
                return false;
            }

            // The prompt can repeat every 7 days while trial days remain, and every day after
            // that.
            double period = TrialPeriodDaysLeft > 0 ?
                ShowBuyFormDaysTrialPeriod : ShowBuyFormDaysAfterTrialPeriod;

            // will always yield true the first time this runs
            if ((DateTime.Now - settings.LastCheckLicenseTime).TotalDays < period) return false;
            {
                // Saving the time here starts the next interval that spaces out later prompts.
                settings.LastCheckLicenseTime = DateTime.Now;
                settings.Save();

                return true;
            }
        }
    }
}
