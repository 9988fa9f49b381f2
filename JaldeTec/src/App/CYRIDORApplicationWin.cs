using System;
using System.Reflection;
using System.IO;
using System.Windows.Forms;

using CashFlowPlanner.App;

namespace JaldeTec.App
{
	/// <summary>
	/// Windows host for the application: it supplies the settings store, the user data folder, the
	/// build string and assembly metadata.
	/// </summary>
	public class CYRIDORApplicationWin : CYRIDORApplication
	{
		protected System.Reflection.Assembly _parentAssembly;

		/// <summary>
		/// The fields must be set before OnRun, because the build string is read through the
		/// assembly accessors, which need _parentAssembly.
		/// </summary>
		public CYRIDORApplicationWin(CYRIDORSolutionType solutionType, Assembly parentAssembly) 
		{
			m_SolutionType = solutionType;
			m_settings = new CYRIDORSettingsWin();

            // The data folder sits under the user's Documents folder, with a fixed subfolder name.
            _fileHomeDir = Environment.GetFolderPath(Environment.SpecialFolder.Personal) + @"\Cash and the City";
            Directory.CreateDirectory(_fileHomeDir);
			_parentAssembly = parentAssembly;
			_appBuild = this.AssemblyProduct + " " + this.AssemblyVersion;
			base.OnRun();
		}

		public override DateTime InstalledDate
		{
			get
			{
				// The creation time of the folder at the executable's path is used as the install
				// date.
				return Directory.GetCreationTime(Path.GetFullPath(Application.ExecutablePath));
			}
		}


		/// <summary>
		/// Returns null when the running instance is not the Windows subclass.
		/// </summary>
		public static new CYRIDORApplicationWin TheInstance
		{
			get
			{
				return CYRIDORApplication.TheInstance as CYRIDORApplicationWin;
			}
		}

		#region Assembly Attribute Accessors

		/// <summary>
		/// The parent assembly, when given, takes precedence, so that the metadata describes the
		/// host program rather than this library.
		/// </summary>
		private System.Reflection.Assembly getAssembly()
		{
			if (_parentAssembly != null)
				return _parentAssembly;
			return Assembly.GetExecutingAssembly();
		}
		
		///<summary>
		///Gets the assembly title.
		///</summary>
		///<remarks>Assembly title as specified by 
		///the AssemblyTitleAttribute, or the assembly file name without the file
		///extension.</remarks>
		public string AssemblyTitle
		{
			get
			{
				// Get all title attributes on this assembly
				object[] attributes = getAssembly().GetCustomAttributes(typeof(AssemblyTitleAttribute), false);
				// If there is at least one, then use the first one
				if (attributes.Length > 0)
				{
					// Cast to a AssemblyTitleAttribute
					AssemblyTitleAttribute titleAttribute = (AssemblyTitleAttribute)attributes[0];
					// If the title string is not empty, return it
					if (titleAttribute.Title != "")
						return titleAttribute.Title;
				}
				// No valid title attribute was found, 
				// return the assembly file name without extension
				// instead.
				return Path.GetFileNameWithoutExtension(getAssembly().CodeBase);
			}
		}
		///<summary>
		///Gets the assembly version.
		///</summary>
		///<remarks>Assembly version as specified by 
		///the AssemblyVersionAttribute.</remarks>
		public string AssemblyVersion
		{
			get
			{
				return getAssembly().GetName().Version.ToString();
			}
		}
		
		///<summary>
		///Gets the assembly description.
		///</summary>
		///<remarks>Assembly description as specified by 
		///the AssemblyDescriptionAttribute.</remarks>
		public string AssemblyDescription
		{
			get
			{
				// Get all description attributes on this assembly
				object[] attributes = getAssembly().GetCustomAttributes(typeof(AssemblyDescriptionAttribute), false);
				// If there aren't any, return an empty string
				if (attributes.Length == 0)
					return "";
				// If there is at least one, return the value of the first one
				return ((AssemblyDescriptionAttribute)attributes[0]).Description;
			}
		}
		///<summary>
		///Gets the assembly product.
		///</summary>
		///<remarks>Assembly product as specified by 
		///the AssemblyProductAttribute.</remarks>
		public string AssemblyProduct
		{
			get
			{
				// Get all Product attributes on this assembly
				object[] attributes = getAssembly().GetCustomAttributes(typeof(AssemblyProductAttribute), false);
				// If there aren't any, return an empty string
				if (attributes.Length == 0)
					return "";
				// If there is at least one, return the value of the first one
				return ((AssemblyProductAttribute)attributes[0]).Product;
			}
		}
		///<summary>
		///Gets the assembly copyright.
		///</summary>
		///<remarks>Assembly copyright as specified by 
		///the AssemblyCopyrightAttribute.</remarks>
		public string AssemblyCopyright
		{
			get
			{
				// Get all Copyright attributes on this assembly
				object[] attributes = getAssembly().GetCustomAttributes(typeof(AssemblyCopyrightAttribute), false);
				// If there aren't any, return an empty string
				if (attributes.Length == 0)
					return "";
				// If there is at least one, return the value of the first one
				return ((AssemblyCopyrightAttribute)attributes[0]).Copyright;
			}
		}
		///<summary>
		///Gets the assembly company.
		///</summary>
		///<remarks>Assembly company as specified by 
		///the AssemblyCompanyAttribute.</remarks>
		public string AssemblyCompany
		{
			get
			{
				// Get all Company attributes on this assembly
				object[] attributes = getAssembly().GetCustomAttributes(typeof(AssemblyCompanyAttribute), false);
				// If there aren't any, return an empty string
				if (attributes.Length == 0)
					return "";
				// If there is at least one, return the value of the first one
				return ((AssemblyCompanyAttribute)attributes[0]).Company;
			}
		}
		#endregion
	}
}
