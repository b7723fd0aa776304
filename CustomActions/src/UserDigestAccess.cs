/*
 * Runs as an installer step after setup, using the "DIR" install parameter to locate the installed
 * files. It grants Everyone (the world SID) full control on Components\UserDigest.xml. It then
 * extracts the ADF zip beside itself through UnZipFile, and gives the extracted folder an
 * inheritable full-control rule for Everyone. It adds a deny-delete rule for Everyone on the zip.
 * Finally it clears the files in Accent\UserData under the user's Personal folder. The zip path is
 * worked out once in OnAfterInstall and then passed to UnZipFile.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Configuration.Install;
using System.IO;
using System.Security.AccessControl;
using System.Security.Principal;

using ICSharpCode.SharpZipLib.Zip;

namespace CustomActions
{
	[RunInstaller(true)]
	public class UserDigestAccess : Installer
	{
		/// <summary>
		/// Used both as the zip's base name and as the name of the folder it extracts into, both in
		/// the install directory.
		/// </summary>
		const string ADF_STORE = "Accent_ADF_STORE";

		private System.ComponentModel.IContainer components;
		/// <summary>
		/// Filled only in OnAfterInstall; if it is already non-empty, installDirectory is not read
		/// from DIR either.
		/// </summary>
		private string adfZipPath = string.Empty;
		private string installDirectory = string.Empty;

		public UserDigestAccess() 
		{
			InitializeComponent();
		}

		protected override void OnAfterInstall(IDictionary savedState)
		{
			base.OnAfterInstall(savedState);
			if (adfZipPath == string.Empty)
			{
				// Example: a DIR of C:\App gives an adfZipPath of C:\App\Accent_ADF_STORE.zip on
				// Windows.
				installDirectory = Context.Parameters["DIR"];
				adfZipPath = installDirectory + Path.DirectorySeparatorChar + ADF_STORE + ".zip";
			}

			//Set modify permissions for UserDigest.xml
			string path = installDirectory + Path.DirectorySeparatorChar + @"Components" + Path.DirectorySeparatorChar + "UserDigest.xml";
			// Throws if UserDigest.xml is absent, which ends this step before the zip is handled.
			FileSecurity fSecurity = File.GetAccessControl(path);
			fSecurity.AddAccessRule(new FileSystemAccessRule(new SecurityIdentifier(WellKnownSidType.WorldSid,null), 
					FileSystemRights.FullControl, AccessControlType.Allow));
			File.SetAccessControl(path,fSecurity);

			//Set modify permission for Accent_ADF_STORE folder
			string folderPath = installDirectory + Path.DirectorySeparatorChar+ADF_STORE;
			// A missing zip also counts as success, because UnZipFile returns true without
			// extracting anything.
			if(UnZipFile(adfZipPath))
			{
				if (Directory.Exists(folderPath))
				{
					DirectoryInfo info = new DirectoryInfo(folderPath);
					DirectorySecurity adfSecurity = info.GetAccessControl();
					// ObjectInherit with InheritOnly means the rule is not applied to the folder
					// itself and is only inherited by the files inside it.
					adfSecurity.AddAccessRule(new FileSystemAccessRule(new SecurityIdentifier(WellKnownSidType.WorldSid,null), 
						FileSystemRights.FullControl, InheritanceFlags.ObjectInherit, PropagationFlags.InheritOnly, AccessControlType.Allow));
					Directory.SetAccessControl(folderPath,adfSecurity);
				}
			}
			// Runs whatever the extraction result was.
			if (File.Exists(adfZipPath))
			{
				FileInfo info = new FileInfo(adfZipPath);
				//F-1271 - Deny delete on the ADF zip file
				FileSecurity adfZipSecurity = info.GetAccessControl();
				adfZipSecurity.AddAccessRule(new FileSystemAccessRule(new SecurityIdentifier(WellKnownSidType.WorldSid,null), 
					FileSystemRights.Delete,InheritanceFlags.None,PropagationFlags.None, AccessControlType.Deny));
				File.SetAccessControl(adfZipPath,adfZipSecurity);

			}
			
			//F-1259 - Delete all files from UserData Directory in My Documents
			string userDataDir = Environment.GetFolderPath(Environment.SpecialFolder.Personal) + Path.DirectorySeparatorChar + "Accent" + Path.DirectorySeparatorChar + "UserData";
			
			if(Directory.Exists(userDataDir))
			{
				string[] userDataFiles = Directory.GetFiles(userDataDir);
				foreach(string fname in userDataFiles)
				{
					// A file that cannot be deleted is skipped, so the remaining files are still
					// removed and the install does not fail.
					try
					{
						File.Delete(fname);
					}
					catch(Exception)
					{
						;
					}

				}
			}

		}

		/// <summary>
		/// Returns true when the zip is missing or every entry is written. Any exception gives
		/// false and may leave a partly extracted store.
		/// </summary>
		private bool UnZipFile(string InputPathOfZipFile)
		{
			//F-1271 -- Always UnZip - to get new ADF files
			bool success = true;
			try
			{

				
				if (File.Exists(InputPathOfZipFile))
				{
					string OutputDir = Path.GetDirectoryName(InputPathOfZipFile);
					string adfStoreDir = OutputDir + Path.DirectorySeparatorChar + ADF_STORE;
					if (!Directory.Exists(adfStoreDir))
					{
						Directory.CreateDirectory(adfStoreDir);
					}
					else
					{
						//F-1271 - if the directory does exists - delete existing ADFs
						string[] files = Directory.GetFiles(adfStoreDir, "*.eadf");
						foreach(string file in files)
						{
							File.Delete(file);
						}
					}

					using (ZipFile zf = new ZipFile(File.OpenRead(InputPathOfZipFile)))
					{
                        zf.Password = "ZIP_PASSWORD_PLACEHOLDER";
						foreach (ZipEntry entry in zf)
						{
							if (entry.IsFile)
							{
								if (entry.Name != "")
								{
									// Entry paths are joined to the zip's own folder, not the
									// store folder, so an entry named Accent_ADF_STORE/a.eadf
									// lands inside the store folder.
									string entryFilePath = OutputDir + Path.DirectorySeparatorChar + entry.Name;
									if (File.Exists(entryFilePath))
									{
										File.Delete(entryFilePath);
									}

									using (System.IO.FileStream streamWriter = File.Create(entryFilePath))
									{
										System.IO.Stream reader = zf.GetInputStream(entry);
        								// A zero-size entry still leaves the empty file created
        								// above.
        								if (entry.Size > 0)
										{
        									byte[] buffer = new byte[4096];
        									ICSharpCode.SharpZipLib.Core.StreamUtils.Copy(reader, streamWriter, buffer);
        								}
										streamWriter.Close();
									}
								}
							}
							else if (entry.IsDirectory)
							{
								// Directory entries are resolved against the same base folder as
								// file entries.
								string entryDir = OutputDir + Path.DirectorySeparatorChar + entry.Name; 
								if (!Directory.Exists(entryDir))
								{
									Directory.CreateDirectory(entryDir);
								}
							}
						}
						zf.Close();
					}
				}
			}
			catch(Exception)
			{
				success = false;
			}
			return success;
		}

		protected override void OnAfterUninstall(IDictionary savedState)
		{
			base.OnAfterUninstall (savedState);
		}

		/// <summary>
		/// Releases the container created in InitializeComponent.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
		}
		#endregion
	}
}
