using System.ServiceProcess;

using PeCoGraphDataBusinessLayer;
using Configurations;

namespace PecoGraphService
{
    static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        static void Main()
        {
            ServiceBase[] ServicesToRun;

            ServicesToRun = new ServiceBase[] 
			{ 
				new PecoGraphService()
			};
            // Blocks while the service control manager runs the service; it must be started as a
            // service.
            ServiceBase.Run(ServicesToRun);
        }	
    }
}
