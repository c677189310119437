// Stand-in for the IAS cross-promotion banner plug-in (IAS_Manager.Instance). No banner service:
// the call is printed.
using System;

public class IAS_Manager
{
	public static readonly IAS_Manager Instance = new IAS_Manager();

	public void ResetBackscreenBanners() { Console.WriteLine("[ias] backscreen banners reset"); }
}
