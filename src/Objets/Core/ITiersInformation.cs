namespace GallaTor.Objets.Core;

/// <summary>
/// Informations du tiers concerné par une entité.
/// </summary>
public interface ITiersInformation
{
    string CommuneTiers { get; }

    string DenominationCourteTiers { get; }

    string DenominationTiers { get; }

    string IdentifiantTiers { get; }
}
