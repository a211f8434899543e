using PopupPad.Entities;
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

public sealed class PadStore
{
	private string filePath;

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
}
