/*
 * Keeps the ordered list of Pads and a current index, and round-trips the whole list to one XML
 * file with XmlSerializer. Load replaces the list only when the file exists, otherwise the list is
 * left as it is. Save creates the folder first and overwrites the file.
 */
using PopupPad.Entities;
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;

public sealed class PadStore
{
	private string filePath;

	/// <summary>
	/// -1 means no pad is selected. MainForm keeps this equal to the tab control's SelectedIndex.
	/// </summary>
	private int currentIndex = -1;

	private List<Pad> pads = new List<Pad>();

	private XmlSerializer serializer = new XmlSerializer(typeof(List<Pad>), new Type[]
			{
				typeof(Pad)
			});

	public PadStore(string filePath)
	{
		this.filePath = filePath;
	}

	public int Count
	{
		get
		{
			return this.pads.Count;
		}
	}

	public int CurrentIndex
	{
		get
		{
			return this.currentIndex;
		}
		set
		{
			this.currentIndex = value;
		}
	}

	public Pad this[int index]
	{
		get
		{
			return this.pads[index];
		}
	}

	public void Add(Pad pad)
	{
		this.pads.Add(pad);
	}

	public void Remove(int index)
	{
		this.pads.RemoveAt(index);
	}

	public void Load()
	{
		if (File.Exists(this.filePath))
		{
			// The deserialized list replaces the old one wholesale, so pads added before Load are
			// dropped.
			using (FileStream stream = File.OpenRead(this.filePath))
			{
				this.pads = (List<Pad>)this.serializer.Deserialize(stream);
			}
		}
	}

	public void Save()
	{
		Directory.CreateDirectory(Path.GetDirectoryName(this.filePath));
		using (FileStream stream = File.Create(this.filePath))
		{
			this.serializer.Serialize(stream, this.pads);
		}
	}
}
