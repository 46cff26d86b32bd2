/*
 * Pairs an artifact's design-table attribute row with its server-side ArtifactData record.
 */
using DesignTable.Attribute;

public class ClientArtifactData
{
	public ClientArtifactData()
	{
	}
 
	public DBC_Attribute_Artifact AttributeArtifact
	{
		get;
		set;
	} 

	public Protocol.ArtifactData ServerArtifactData
	{
		get;
		set;
	}
}
