/*
 * Snapshots a RawMaterial's number, quantity and blocked flag for serialization; restoring writes
 * back only quantity and blocked.
 */
using System;

[Serializable]
public class SerializableRawMaterial
{
	public int number;

	public int quantity;

	public bool blocked;

	public SerializableRawMaterial(RawMaterial rawMaterial)
	{
		number = rawMaterial.number;
		quantity = rawMaterial.quantity;
		blocked = rawMaterial.blocked;
	}

	/// <summary>
	/// The stored number is never copied back, so the target keeps its own.
	/// </summary>
	public void UpdateRawMaterialWithStoredData(RawMaterial rawMaterial)
	{
		rawMaterial.blocked = blocked;
		rawMaterial.quantity = quantity;
	}
}
