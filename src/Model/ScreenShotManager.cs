/*
 * Requests a screenshot under a fixed file name and reads it back from the app's persistent data
 * folder. IsCaptureAttempted only records that a capture was requested. IsImageStored checks the
 * disk each time it is read, and Image reads the file on each access, so callers should check
 * IsImageStored before reading Image.
 */
using System.IO;
using UnityEngine;

namespace Model
{
	public class ScreenShotManager
	{
		public ScreenShotManager (string filename)
		{
			Filename = filename;
		}
		
		public bool IsCaptureAttempted { get; private set; }

		private string _Filename;
		public string Filename 
		{ 
			get
			{
				return _Filename;
			}
			set
			{
				_Filename = value;
			}
		}

		public bool IsImageStored
		{
			get
			{
				if (!File.Exists(PathWithFilename))
				{
					Debug.LogError ("Screen Shot Manager -> No Image At Path: " + PathWithFilename);
					return false;
				}
				Debug.Log ("Screen Shot Manager -> Image Found");
				return true;
			}
		}

		public string Path { get { return Application.persistentDataPath + "/"; } }

		public string PathWithFilename { get { return Path + Filename; } }

		public byte[] Image { get { return File.ReadAllBytes(PathWithFilename); } }

		public void TakeScreenShot()
		{
			Application.CaptureScreenshot(Filename);
			IsCaptureAttempted = true;
		}
	}
}
