// Stand-in for vsoftware_comman_api, the maker's licence library. Its licence server cannot be had here, so this
// stand-in always refuses: software_status stays false and RegisterSoftware registers nothing.
namespace vsoftware_comman_api;

public class Lisense
{
}

public class Product
{
	public string pd_buyurl { get; set; }
}

public class LicenseLib
{
	public bool software_status => false;

	public void RegisterSoftware()
	{
	}
}
