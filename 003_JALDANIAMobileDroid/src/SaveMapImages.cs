/*
 * Downloads the image of each floor plan on a background thread and saves it as a PNG named after
 * the plan in the given folder. Save returns at once. IsInsideFolder screens each target path, and
 * any exception stops the rest of the loop and is reported to analytics.
 */
using System;
using System.Collections.Generic;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Java.Net;
using System.IO;
using JALDANIA.Mobile.Core;
using Com.Google.Analytics.Tracking.Android;
using System.Threading;

namespace JALDANIA.Mobile.Droid
{
	class SaveMapImages
	{
		public static void Save(IList<ClientFloorPlan> clientFloorPLans, string path, string path2)			
		{
			(new Thread (new ThreadStart (() => {
				try{
					foreach(var plan in clientFloorPLans){

						// A plan name holding separators or ".." can resolve outside path; such
						// plans are skipped, not written.
						var filePath = System.IO.Path.Combine(path, plan.Name+".png");
						if (!IsInsideFolder(path, filePath))
							continue;

						var url = new URL(plan.ImageName);
						using (Stream stream = url.OpenStream())
						using (FileStream fw = System.IO.File.Open(filePath, FileMode.Create))
						{
							// Copies in 1 KB chunks until Read returns 0; FileMode.Create
							// overwrites any existing file.
							byte[] buffer = new byte[1024];
							int bytesRead = 0;
							while ((bytesRead = stream.Read(buffer, 0, buffer.Length)) > 0)
							{
								/* Copy the bitmap to the fw file, as we read the buffers, until done :) */
								fw.Write(buffer, 0, bytesRead);
							}
						}
					}
				}catch(Exception ex){
					EasyTracker.Tracker.SendException(ex.ToString(), false);
				}
			}))).Start ();
		}

		private static bool IsInsideFolder(string folder, string file)
		{
			// Appending the separator makes a sibling such as maps2 fail the prefix test against
			// maps; an empty or null folder means the current directory.
			var root = System.IO.Path.GetFullPath(string.IsNullOrEmpty(folder) ? "." : folder);
			if (!root.EndsWith(System.IO.Path.DirectorySeparatorChar.ToString()))
				root += System.IO.Path.DirectorySeparatorChar;
			return System.IO.Path.GetFullPath(file).StartsWith(root, StringComparison.Ordinal);
		}
	}
}
