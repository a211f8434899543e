using PopupPad.Entities;
using System.IO;
using System.Xml.Serialization;

public sealed class FileLocation
{
	private readonly string path;

	private readonly XmlSerializer serializer = new XmlSerializer(typeof(SettingsData));

	public FileLocation(string path)
	{
		this.path = path;
	}

	/// <summary>
	/// A missing file yields default settings. Changed is cleared after reading so a freshly loaded
	/// file counts as unchanged.
	/// </summary>
	public SettingsData Read()
	{
		if (!File.Exists(this.path))
		{
			return new SettingsData();
		}
		using (FileStream stream = File.OpenRead(this.path))
		{
			SettingsData settings = (SettingsData)this.serializer.Deserialize(stream);
			settings.Changed = false;
			return settings;
		}
	}

	public void Write(SettingsData settings)
	{
		// Creates the folder first so the first save does not fail.
		Directory.CreateDirectory(Path.GetDirectoryName(this.path));
		using (FileStream stream = File.Create(this.path))
		{
			this.serializer.Serialize(stream, settings);
		}
	}
}
