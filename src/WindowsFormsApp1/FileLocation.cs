public sealed class FileLocation
{
	private readonly string path;

	public FileLocation(string path)
	{
		this.path = path;
	}
}
