/*
 * Provides static helpers for single-file zip packing, extracting a zip next to itself, and
 * loading assets either from Resources or from asset bundle files. The static isAddHotUpdata flag,
 * set by HotUpdataManager at Awake, decides which loading path the LoadAssetPrefab overloads take.
 * The zip helpers log missing or invalid input and return early, while the loaders catch every
 * exception and return null.
 */
using System;
using System.IO;
using ICSharpCode.SharpZipLib.Zip;
using UnityEngine;
using XTool;
using GameTool;

namespace HotUpdata
{
	public class HotUpdataTool : MonoBehaviour
	{
		#region 压缩解压的算法
		/// <summary>
		/// 压缩
		/// </summary>
		/// <param name='inFile'>
		/// 输入路径
		/// </param>
		/// <param name='outFile'>
		/// 输出路径
		/// </param>
		public static void ZipFile(string inFile, string outFile)
		{
			if (!File.Exists(inFile)) 
			{
				Debug.LogError("ZipFile: Dont Find inFile:" + inFile);
				return;
			}
			//创建输出路径的文件目录
			string temp = Path.GetDirectoryName(outFile);
			if (!Directory.Exists(temp)) 
			{
				Directory.CreateDirectory(temp);
			}
			
			// 65001 is the UTF-8 code page, so entry names with non-ASCII characters are written
			// as UTF-8.
			ZipConstants.DefaultCodePage = 65001;
			using (ZipOutputStream stream = new ZipOutputStream(File.Create(outFile))) {
				stream.SetLevel(9);
				byte[] buffer = new byte[4096];
				ZipEntry entry = new ZipEntry(Path.GetFileName(inFile));
				entry.DateTime = DateTime.Now;
				stream.PutNextEntry(entry);
				using (FileStream file = File.OpenRead(inFile)) {
					
					int sourceBytes;
					// The last Read returns 0 and writes zero bytes, which ends the loop, so an
					// empty input file still gives one empty entry.
					do {
						sourceBytes = file.Read(buffer, 0, buffer.Length);
						stream.Write(buffer, 0, sourceBytes);					
					} while (sourceBytes > 0);
				}
				// Finish writes the zip central directory; without it the archive cannot be
				// opened.
				stream.Finish();
				stream.Close();
			}
		}
		
		/// <summary>
		/// 解压
		/// </summary>
		/// <param name='infile'>
		/// 输入文件路径
		/// </param>
		public static bool UnZipFile(string infile)
		{
			if (!File.Exists(infile)) 
			{
				XDebug.LogError("UnZipFile: Dont Find inFile:" + infile,isPrint:true);
				return false;
			}
			
			// The comparison is case-sensitive, so a file ending in ".ZIP" is rejected.
			if (!Path.GetExtension(infile).Equals(".zip")) 
			{//不是zip文件
				XDebug.LogError("UnZipFile: the File isnot ZIP file:" + infile,isPrint:true);
				return false;
			}
			
			ZipConstants.DefaultCodePage = 65001;
			using (ZipInputStream stream = new ZipInputStream(File.OpenRead(infile))) {
				XDebug.Log(infile,isPrint:true);
				ZipEntry entry;
				while ((entry = stream.GetNextEntry()) != null) {
					// Each entry is written into the folder that holds the zip, and File.Create
					// overwrites any file already there with the same name.
					string p = Path.GetDirectoryName(infile);
					using (FileStream file = File.Create(p + "/" +entry.Name))
					{
						int sz = 2048;
						byte[] buffer = new byte[sz];
						// Copies the current entry in 2048-byte chunks until Read returns 0 at the
						// end of that entry.
						while ((sz = stream.Read(buffer, 0, buffer.Length)) > 0) 
						{
							file.Write(buffer, 0, sz);
						}
					}
				}
			}
			return true;
		}
		#endregion
		
		

		#region  读出已经是AB包的文件
		/// <summary>
		/// 带文件类型的
		/// </summary>
		/// <returns>The asset prefab.</returns>
		public static T LoadAssetPrefab<T>(string path) where T : UnityEngine.Object
		{
			try {
				if (!isAddHotUpdata) 
				{
					XDebug.Log("---Load Prefab path : " + path,isPrint:true);
					
					string fileType = Path.GetExtension(path);
					// Replace removes every occurrence of the extension text, so "UI/Panel.prefab"
					// becomes "UI/Panel", the extensionless form that Resources.Load needs.
					if (!string.IsNullOrEmpty (fileType))
						path = path.Replace (fileType, string.Empty);
					
					T prefab = Resources.Load<T> (path);
					return prefab;
				}
				
				
				string fileName = string.Empty;
				// The bundles live in a per-platform folder: "iphone" on the macOS editor and on
				// iOS, and "android" on every other platform.
				if (Application.platform == RuntimePlatform.OSXEditor || Application.platform == RuntimePlatform.IPhonePlayer) 
				{
					fileName = "iphone";
				} 
				else 
				{
					fileName = "android";
				}
				
				string filepath=GameTool.Tool.PersistentDataPath;
				//赋值路径
				string tempPath = filepath + fileName + "/" + path;
				
				// Example: "UI/Panel.prefab" becomes PersistentDataPath +
				// "android/UI/Panel.assetbundle", and the asset name becomes "Panel".
				string pathType = Path.GetExtension(tempPath);
				if (string.IsNullOrEmpty (pathType))
					tempPath += ".assetbundle";
				else
					tempPath = tempPath.Replace(pathType,".assetbundle");
				string str=Path.GetFileName(tempPath);
				str = str.Replace(".assetbundle",string.Empty);
				
				byte[] stream = File.ReadAllBytes(tempPath);
				//赋值路径
				AssetBundle bundle = AssetBundle.LoadFromMemory(stream);

				T obj = bundle.LoadAsset(str, typeof(T)) as T;
				// Unload(false) frees the bundle data but keeps obj, the asset already loaded from
				// it, valid for the caller.
				bundle.Unload(false);
				
				return obj;
				
			}
			catch (Exception) {
				XDebug.LogError("没有此文件:" + path,isPrint:true);
				return null;
			}
		}
		
		/// <summary>
		/// 带文件类型的
		/// </summary>
		/// <returns>The asset prefab.</returns>
		public static T LoadAssetPrefab<T>(string path,string name) where T : UnityEngine.Object
		{
			try {
				if (!isAddHotUpdata) 
				{
					// The Resources path is path/name, for example "UI" + "Panel" gives
					// "UI/Panel".
					string message = path + "/" + name;
					XDebug.Log("---Load Prefab path : " + message,isPrint:true);
					
					T prefab = Resources.Load<T> (message);
					return prefab;
				}
				
				
				string fileName = string.Empty;
				if (Application.platform == RuntimePlatform.OSXEditor || Application.platform == RuntimePlatform.IPhonePlayer) 
				{
					fileName = "iphone";
				} 
				else 
				{
					fileName = "android";
				}
				
				string filepath=GameTool.Tool.PersistentDataPath;
				//赋值路径
				string tempPath = filepath + fileName + "/" + path +"/"+ name;
				
				// Unlike the one-argument overload, ".assetbundle" is always appended, and name is
				// also the asset name looked up inside the bundle.
				tempPath += ".assetbundle";
				XDebug.Log("AB Path :" + tempPath,isPrint:true);
				byte[] stream = File.ReadAllBytes(tempPath);
				//赋值路径
				AssetBundle bundle = AssetBundle.LoadFromMemory(stream);
				
				T obj = bundle.LoadAsset(name, typeof(T)) as T;
				bundle.Unload(false);
				
				return obj;
				
			}
			catch (Exception) {
				XDebug.LogError("没有此文件:" + name,isPrint:true);
				return null;
			}
		}
		

		#endregion

		/// <summary>
		/// 加入热更新?
		/// </summary>
		public static bool isAddHotUpdata=false;
    }
}
