// Example host: does Media Center's part for the add-in and no more. It creates
// RemoteControlModule, initializes it and launches it; Launch returns when the window closes.
using System;
using System.Collections.Generic;
using Microsoft.MediaCenter;
using Microsoft.MediaCenter.Hosting;

namespace PicassoAddIn
{
    class Program
    {
        /// <summary>
        /// An album title as the only argument makes music play; without it nothing plays.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            AddInHost host = new AddInHost();
            if (args.Length > 0)
            {
                host.MediaCenterEnvironment.MediaExperience = new MediaExperience();
                host.MediaCenterEnvironment.MediaExperience.MediaMetadata["AlbumTitle"] = args[0];
            }

            RemoteControlModule addIn = new RemoteControlModule();
            addIn.Initialize(new Dictionary<string, object>(), new Dictionary<string, object>());
            addIn.Launch(host);
            addIn.Uninitialize();
        }
    }
}
