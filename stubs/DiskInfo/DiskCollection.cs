// Stand-in for the DiskInfo library's DiskCollection: the volume serial number of a logical drive,
// the only thing MEUtils.GetLogicalDriveSerialNum asks of it. On Windows the serial comes from
// kernel32 GetVolumeInformation; elsewhere a drive letter has no meaning, so the volume holding
// the program (or the path's root for '/') is looked up in /proc/self/mountinfo and its file
// system UUID (first 32 bits) is taken, or its device number where the volume has no UUID.
using System;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;

namespace DiskInfo
{
	public class DiskCollection
	{
		public class LogicalDriveInfo
		{
			public string Name;
			public long Volumeserialnumber;
		}

		[DllImport("kernel32.dll", CharSet = CharSet.Auto, SetLastError = true)]
		private static extern bool GetVolumeInformation(string rootPathName, StringBuilder volumeNameBuffer,
			int volumeNameSize, out uint volumeSerialNumber, out uint maximumComponentLength,
			out uint fileSystemFlags, StringBuilder fileSystemNameBuffer, int nFileSystemNameSize);

		/// <summary>
		/// The drive of that letter, or null when there is none.
		/// </summary>
		public LogicalDriveInfo Find(char driveLetter)
		{
			if (Environment.OSVersion.Platform == PlatformID.Win32NT)
			{
				uint volSerial, maxLen, flags;
				string root = driveLetter + ":\\";
				if (!GetVolumeInformation(root, new StringBuilder(256), 256, out volSerial, out maxLen, out flags, new StringBuilder(256), 256))
					return null;
				return new LogicalDriveInfo { Name = root, Volumeserialnumber = volSerial };
			}
			string path = driveLetter == '/' ? AppDomain.CurrentDomain.BaseDirectory : null;
			if (path == null || !File.Exists("/proc/self/mountinfo"))
				return null;
			// mountinfo: id parent major:minor root mountpoint options ... - fstype source superoptions
			string bestMount = null, bestDev = null, bestSource = null;
			foreach (string line in File.ReadAllLines("/proc/self/mountinfo"))
			{
				string[] f = line.Split(' ');
				if (f.Length < 5) continue;
				string mount = f[4];
				bool under = path == mount || path.StartsWith(mount.TrimEnd('/') + "/");
				if (!under || (bestMount != null && mount.Length < bestMount.Length)) continue;
				int dash = Array.IndexOf(f, "-");
				bestMount = mount;
				bestDev = f[2];
				bestSource = dash > 0 && dash + 2 < f.Length ? f[dash + 2] : "";
			}
			if (bestMount == null)
				return null;
			long serial = -1;
			if (Directory.Exists("/dev/disk/by-uuid") && bestSource.StartsWith("/dev/"))
			{
				foreach (string link in Directory.GetFiles("/dev/disk/by-uuid"))
				{
					string target = Path.GetFullPath(Path.Combine("/dev/disk/by-uuid", ReadLink(link)));
					string hex = Path.GetFileName(link).Replace("-", "");
					if (target == bestSource && hex.Length >= 8)
						serial = Convert.ToInt64(hex.Substring(0, 8), 16);
				}
			}
			if (serial < 0)
			{
				string[] mm = bestDev.Split(':');
				serial = (long.Parse(mm[0]) << 20) | long.Parse(mm[1]);
			}
			return new LogicalDriveInfo { Name = bestMount, Volumeserialnumber = serial };
		}

		[DllImport("libc", SetLastError = true)]
		private static extern int readlink(string path, byte[] buf, int bufsiz);

		private static string ReadLink(string link)
		{
			byte[] buf = new byte[1024];
			int n = readlink(link, buf, buf.Length);
			return n > 0 ? Encoding.UTF8.GetString(buf, 0, n) : link;
		}
	}
}
