using System;
using System.Collections;
using System.Configuration.Install;
using System.Diagnostics;
using System.ServiceProcess;
using System.IO;

namespace PecoGraphService
{
	/// <summary>
	/// Summary description for ProjectInstaller.
	/// </summary>
	[System.ComponentModel.RunInstaller(true)]
	public class ProjectInstaller : System.Configuration.Install.Installer
	{
		private System.ComponentModel.IContainer components;
		private System.ServiceProcess.ServiceProcessInstaller serviceProcessInstaller;
		private System.ServiceProcess.ServiceInstaller serviceInstaller;

		/// <summary>
		/// serviceController is not added to Installers. It is used only to stop and start the
		/// service by name, which must match serviceInstaller.ServiceName.
		/// </summary>
		private ServiceController serviceController;
		
		/// <summary>
		/// Method called when a instance of the class is Disposed.
		/// </summary>
		/// <param name="disposing">If is managed.</param>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
                if (components != null)
                {
                    components.Dispose();
                }
			}
            base.Dispose(disposing);
		}

		#region Component Designer generated code		
		/// <summary>
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.serviceProcessInstaller = new System.ServiceProcess.ServiceProcessInstaller();
			this.serviceInstaller = new System.ServiceProcess.ServiceInstaller();
			this.serviceController = new ServiceController();

			// 
			// serviceProcessInstaller
			// 
			this.serviceProcessInstaller.Account = System.ServiceProcess.ServiceAccount.LocalSystem;
			this.serviceProcessInstaller.Password = null;
			this.serviceProcessInstaller.Username = null;

			// 
			// serviceInstaller
			// 
			this.serviceInstaller.Description = @"Pecograph download data service";
			this.serviceInstaller.DisplayName = @"Pecograph Service";
			this.serviceInstaller.ServiceName = @"PecographService";
			this.serviceInstaller.StartType = System.ServiceProcess.ServiceStartMode.Automatic;

			this.serviceController.ServiceName = @"PecographService";

            this.Installers.AddRange(new System.Configuration.Install.Installer[] {
						this.serviceProcessInstaller,
						this.serviceInstaller});
		}
		#endregion

        /// <summary>
        /// Constructor.
        /// </summary>
		public ProjectInstaller()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Stop service before install it.
		/// </summary>
		/// <param name="savedState">Variables.</param>
		protected override void OnBeforeInstall(IDictionary savedState)
		{
			// The service is stopped first so its files can be replaced. If it is not installed or
			// not running, the error is only traced.
			this.StopService();

            // Copy manuals.
            try
            {
                // Manuals are copied from a Manuals folder next to the installer (the
                // InstallerPath parameter) into Counter-Graph, overwriting existing files. Any
                // failure, including a missing target folder, is ignored.
                string installerDir = Path.GetDirectoryName(this.Context.Parameters["InstallerPath"]);
                string manualsFolder = Path.Combine(installerDir, "Manuals");
                DirectoryInfo mDirInfo = new DirectoryInfo(manualsFolder);
                if (mDirInfo.Exists)
                {
                    string path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), @"Counter-Graph");
                    foreach (FileInfo mFile in mDirInfo.GetFiles())
                    {
                        mFile.CopyTo(Path.Combine(path, mFile.Name), true);
                    }
                }
            }
            catch { }

			base.OnBeforeInstall (savedState);
		}
		
		/// <summary>
		/// Install the service.
		/// </summary>
		/// <param name="stateSaver">Variables.</param>
		public override void Install(IDictionary stateSaver)
		{
			try
			{
				// Install errors are traced and not rethrown.
				base.Install(stateSaver);
			}
			catch(Exception ex)
			{
				Trace.WriteLine("Error trying to Install pecograph ServiceController: " + ex.Message);
			}
		}

		/// <summary>
		/// Start service after it was installed.
		/// </summary>
		/// <param name="savedState">Variables.</param>
		protected override void OnAfterInstall (IDictionary savedState)
		{
			base.OnAfterInstall (savedState);

			// The service is started after base.OnAfterInstall, once it is registered.
			this.StartService();
        }
		
		/// <summary>
		/// Called before use the uninstall method.
		/// </summary>
		/// <param name="savedState">Variables.</param>
		protected override void OnBeforeUninstall(IDictionary savedState)
		{
			StopService();

			base.OnBeforeUninstall (savedState);
		}
		
		/// <summary>
		/// Uinstall method.
		/// </summary>
		/// <param name="savedState">Variables.</param>
		public override void Uninstall(IDictionary savedState)
		{
			// Stop was already requested in OnBeforeUninstall. This second request fails if the
			// service is already stopped, and that is only traced.
			StopService();

			try
			{
				base.Uninstall(savedState);
			}
			catch(Exception ex)
			{
				Trace.WriteLine("Error uinstalling supervisor: " + ex.Message);
			}
		}
		
		/// <summary>
		/// Stop the service
		/// </summary>
		private void StopService()
		{
			try
			{
                // Stop only sends the request; it does not wait for the Stopped state.
                serviceController.Stop();
            }
			catch(Exception ex)
			{
				Trace.WriteLine("Error trying to stop pecograph ServiceController: " + ex.Message);
			}
		}

		/// <summary>
		/// Start the service
		/// </summary>
		private void StartService()
		{
			try
			{
                serviceController.Start();
            }
			catch(Exception ex)
			{
				Trace.WriteLine("Error trying to stop pecograph ServiceController: " + ex.Message);
			}
		}
	}
}
