/*
 * Exposes the application's saved user settings through ICATCSettings by reading and writing
 * Properties.Settings.Default. Setters change only the in-memory values, and nothing is written to
 * disk until Save is called. Install and activation dates are kept as tick counts, with 0 standing
 * for DateUtil.EmptyDate. A few getters reshape what they return: Language is upper-cased, and
 * DecimalPlaces fills in a default.
 */
using System;
using System.Windows.Forms;

using CashFlowPlanner.App;
using CashFlowPlanner.Utils;


namespace JaldeTec.App
{
	public class CYRIDORSettingsWin : ICATCSettings
	{
		#region Saved Settings
		public string Language
		{
			get { return Properties.Settings.Default.Language.ToUpper(); }
		}
		public string LastOpenedFile
		{
			get { return Properties.Settings.Default.LastOpenedFile; }
		}
		public bool AutoBackups
		{
			get { return Properties.Settings.Default.AutoBackups; }
		}
		public bool ShowDecimals
		{
			// Decimals count as shown when the flag is set or a positive count is stored, so a
			// stored DecimalPlaces of 3 turns decimals on even while the flag is false.
			get { return Properties.Settings.Default.ShowDecimals || Properties.Settings.Default.DecimalPlaces > 0; }
		}
		public int DecimalPlaces
		{
			get 
			{
				// Reading this can write a default. If decimals are shown but the stored count is
				// 0, the count becomes 2 and 2 is returned; Save will keep it. With the flag off
				// and a count of 0, it returns 0 and changes nothing.
				if (ShowDecimals && Properties.Settings.Default.DecimalPlaces == 0)
					Properties.Settings.Default.DecimalPlaces = 2;
				return Properties.Settings.Default.DecimalPlaces; 
			}
		}

		public bool UseLocalDateFormat
		{
			get { return Properties.Settings.Default.UseLocalDateFormat; }
		}
		public string EventTypesOrderBy
		{
			get { return Properties.Settings.Default.EventTypesOrderBy; }
			set { Properties.Settings.Default.EventTypesOrderBy = value; }
		}
		#endregion

		#region Send log files

		public Guid InstallationGUID
		{
			get { return Properties.Settings.Default.InstallationGUID; }
			set { Properties.Settings.Default.InstallationGUID = value; }
		}

		public DateTime LastLogsSentTime
		{
			get { return Properties.Settings.Default.LastLogsSentTime; }
			set { Properties.Settings.Default.LastLogsSentTime = value; }
		}

		public double LogsSendPeriodHours
		{
			get { return Properties.Settings.Default.LogsSendPeriodHours; }
		}

		public bool SendLogsIsOn
		{
			get { return Properties.Settings.Default.SendLogsIsOn; }
		}

		public string RunLogFileName
		{
			get { return Properties.Settings.Default.RunLogFileName; }
		}

		public string SaveLogFileName
		{
			get { return Properties.Settings.Default.SaveLogFileName; }
		}

		public string LogRunApiUrl
		{
			get { return Properties.Settings.Default.LogRunApiUrl; }
		}

		public string LogSaveApiUrl
		{
			get { return Properties.Settings.Default.LogSaveApiUrl; }
		}

        #endregion Send log files


        #region Installation and activation

		/// <summary>
		/// The date is stored as a tick count where 0 means unset. new DateTime(ticks) gives a date
		/// of Unspecified kind, so the Kind of the assigned value does not come back.
		/// </summary>
		public DateTime InstallDate
		{
			get 
			{
				if (Properties.Settings.Default.InstallDateTicks == 0)
					return DateUtil.EmptyDate;
				return new DateTime(Properties.Settings.Default.InstallDateTicks);
			}
			set 
			{ 
				// Assigning DateUtil.EmptyDate stores 0. A DateTime whose Ticks are 0 also reads
				// back as DateUtil.EmptyDate.
				if (value == DateUtil.EmptyDate)
					Properties.Settings.Default.InstallDateTicks = 0; 
				else
					Properties.Settings.Default.InstallDateTicks = value.Ticks; 
			}
		}

		public string InstallCheckSum
		{
			get { return Properties.Settings.Default.InstallCheckSum; }
			set { Properties.Settings.Default.InstallCheckSum = value; }
		}
        
		public string UserName
		{
            get { return Properties.Settings.Default.UserName; }
			set { Properties.Settings.Default.UserName = value; }
		}
		public string ActivationKey
		{
			get { return Properties.Settings.Default.ActivationKey; }
			set { Properties.Settings.Default.ActivationKey = value; }
		}
		public string License
		{
			get { return Properties.Settings.Default.License; }
			set { Properties.Settings.Default.License = value; }
		}
		public string LicenseCheckSum
		{
			get { return Properties.Settings.Default.LicenseCheckSum; }
			set { Properties.Settings.Default.LicenseCheckSum = value; }
		}
		/// <summary>
		/// Uses the same tick encoding as InstallDate, with 0 read back as DateUtil.EmptyDate.
		/// </summary>
		public DateTime ActivationDate
		{
			get 
			{
				if (Properties.Settings.Default.ActivationDateTicks == 0)
					return DateUtil.EmptyDate;
				return new DateTime(Properties.Settings.Default.ActivationDateTicks);
			}
			set 
			{ 
				if (value == DateUtil.EmptyDate)
					Properties.Settings.Default.ActivationDateTicks = 0; 
				else
					Properties.Settings.Default.ActivationDateTicks = value.Ticks; 
			}
		}
		public string ActivationApiUrl
		{
			get { return Properties.Settings.Default.ActivationApiUrl; }
		}
		#endregion

		#region License checks 

		/// <summary>
		/// Unlike the install and activation dates, this is stored directly as a DateTime, with no
		/// tick conversion or empty-date mapping.
		/// </summary>
		public DateTime LastCheckLicenseTime
		{
			get { return Properties.Settings.Default.LastCheckLicenseTime; }
			set { Properties.Settings.Default.LastCheckLicenseTime = value; }
		}

		public string CheckLicenseCheckSum
		{
			get { return Properties.Settings.Default.CheckLicenseCheckSum; }
			set { Properties.Settings.Default.CheckLicenseCheckSum = value; }
		}
		#endregion


		/// <summary>
		/// Writes every current setting to the user settings store, including values changed by
		/// setters and the default that DecimalPlaces may have filled in.
		/// </summary>
		public void Save()
		{
			Properties.Settings.Default.Save();
		}
	}
}
