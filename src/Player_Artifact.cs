/*
 * Keeps a static list of the artifact records equipped in the player's slots and totals their
 * bonuses for a requested skill factor. Init must be called to rebuild the list from current slot
 * data before GetValue reads it, while IsArtifactScore reads the slots directly. Each artifact
 * carries two factor, operator and value triples, and ComputeValue turns one triple into a
 * contribution from a caller-supplied base value.
 */
using System.Collections.Generic;

public class PlayerArtifact
{
    private static List<DBC_Attribute_Artifact> Equip_Artifact = new List<DBC_Attribute_Artifact>();

    public static void Init()
    {
        // Clearing first means slots that were emptied or changed drop out; slot IDs with no
        // matching record are skipped.
        PlayerArtifact.Equip_Artifact.Clear();
        foreach (Protocol.ArtifactSlotData artifactSlotData in Global.PlayerInfo.ArtifactInfoData.SlotList)
        {
            DBC_Attribute_Artifact byId = DBC_Attribute_Artifact.GetById(artifactSlotData.ArtifactID);
            if (byId != null)
            {
                PlayerArtifact.Equip_Artifact.Add(byId);
            }
        }
    }

    /// <summary>
    /// Sums contributions from every equipped artifact whose first or second factor matches e; an
    /// artifact matching in both slots contributes twice. Returns 0 when none match.
    /// </summary>
    public static float GetValue(Type_Entity entity, Type_Artifact_SkillFactor e, float base_value = 0f)
    {
        int factor = (int)e;
        List<DBC_Attribute_Artifact> list = PlayerArtifact.Equip_Artifact.FindAll((DBC_Attribute_Artifact d) => d.Artifact_SkillFactor01 == factor || d.Artifact_SkillFactor02 == factor);
        if (list.Count == 0)
        {
            return 0f;
        }
        float num = 0f;
        foreach (DBC_Attribute_Artifact dbc_Attribute_Artifact in list)
        {
            if (dbc_Attribute_Artifact.Artifact_SkillFactor01 == (int)e)
            {
                num += PlayerArtifact.ComputeValue(e, (Type_Operator)dbc_Attribute_Artifact.Oper01, base_value, dbc_Attribute_Artifact.Skill_Value01);
            }
            if (dbc_Attribute_Artifact.Artifact_SkillFactor02 == (int)e)
            {
                num += PlayerArtifact.ComputeValue(e, (Type_Operator)dbc_Attribute_Artifact.Oper02, base_value, dbc_Attribute_Artifact.Skill_Value02);
            }
        }
        return num;
    }

    /// <summary>
    /// True as soon as any slotted artifact has AddScore, AddHeadshotScore or Child_ScorePlus in
    /// either factor slot; it does not depend on Init having run.
    /// </summary>
    public static bool IsArtifactScore()
    {
        foreach (Protocol.ArtifactSlotData artifactSlotData in Global.PlayerInfo.ArtifactInfoData.SlotList)
        {
            DBC_Attribute_Artifact byId = DBC_Attribute_Artifact.GetById(artifactSlotData.ArtifactID);
            if (byId != null)
            {
                Type_Artifact_SkillFactor type_Artifact_SkillFactor = (Type_Artifact_SkillFactor)byId.Artifact_SkillFactor01;
                Type_Artifact_SkillFactor type_Artifact_SkillFactor2 = (Type_Artifact_SkillFactor)byId.Artifact_SkillFactor02;
                if (type_Artifact_SkillFactor == Type_Artifact_SkillFactor.AddScore || type_Artifact_SkillFactor == Type_Artifact_SkillFactor.AddHeadshotScore || type_Artifact_SkillFactor == Type_Artifact_SkillFactor.Child_ScorePlus || type_Artifact_SkillFactor2 == Type_Artifact_SkillFactor.AddScore || type_Artifact_SkillFactor2 == Type_Artifact_SkillFactor.AddHeadshotScore || type_Artifact_SkillFactor2 == Type_Artifact_SkillFactor.Child_ScorePlus)
                {
                    return true;
                }
            }
        }
        return false;
    }

    /// <summary>
    /// Plus and Minus return the raw value regardless of the base; Multiple scales the base,
    /// Percent and PerPlus give value percent of the base, and PerMinus negates that. Example: base
    /// 300, value 10 gives 30 for Percent and -30 for PerMinus. Any other operator returns
    /// base_value itself.
    /// </summary>
    private static float ComputeValue(Type_Artifact_SkillFactor f, Type_Operator o, float base_value, float value)
    {
        float result = base_value;
        switch (o)
        {
            case Type_Operator.Plus:
                result = value;
                break;
            case Type_Operator.Minus:
                result = -value;
                break;
            case Type_Operator.Multiple:
                result = base_value * value;
                break;
            case Type_Operator.Percent:
                result = base_value * (value / 100f);
                break;
            case Type_Operator.PerPlus:
                result = base_value * (value / 100f);
                break;
            case Type_Operator.PerMinus:
                result = -(base_value * (value / 100f));
                break;
        }
        return result;
    }
}
