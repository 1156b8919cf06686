/*
 * Converts each Subassembly in a Subassemblies collection into a SerializableSubassembly and keeps
 * the current index, and Load rebuilds the list and index on a target.
 */
using System;
using System.Collections.Generic;

[Serializable]
public class SerializableSubassemblies
{
	public List<SerializableSubassembly> subassemblies;

	public int subassembliesIndex;

	[NonSerialized]
	private static Converter<SerializableSubassembly, Subassembly> fromSerializableConverter;

	public void Load(Subassemblies target)
	{
		Subassemblies owner = target;
		List<SerializableSubassembly> stored = subassemblies;
		// The converter is built on the first Load and cached in a static field for later calls.
		if ((object)fromSerializableConverter == null)
		{
			fromSerializableConverter = new Converter<SerializableSubassembly, Subassembly>((SerializableSubassembly item) =>
			{
				// Rebuilding goes through Subassemblies.Instance, not the target passed to Load.
				return Subassemblies.Instance.ReCreateSubassemblyFrom(item);
			});
		}
		owner.SubassemblyList = stored.ConvertAll<Subassembly>(fromSerializableConverter);
		target.Index = subassembliesIndex;
	}

	public SerializableSubassemblies(Subassemblies source)
	{
		subassemblies = source.SubassemblyList.ConvertAll<SerializableSubassembly>(new Converter<Subassembly, SerializableSubassembly>((Subassembly item) =>
		{
			return new SerializableSubassembly(item);
		}));
		subassembliesIndex = source.Index;
	}
}
