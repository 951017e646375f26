using GallaTor.Objets.Editions;

namespace GallaTor.Tests;

/// <summary>
/// Entité métier d'une application : un client identifié par son code.
/// </summary>
public sealed class ClientTest(string code) : DataEntity
{
    public string Code { get; } = code;
    public override string IdentiteEntiteMetier => Code;
    public override string TypeEntiteMetier => "Client";
}

/// <summary>
/// Lien vers un objet externe.
/// </summary>
[Serializable]
public sealed class LienTest : BaseEditLinkedObject
{
    public LienTest(int id, int type) : base(id, type)
    {
    }

    [Obsolete(DiagnosticId = "SYSLIB0051")]
    public LienTest(SerializationInfo info, StreamingContext context) : base(info, context)
    {
    }
}

/// <summary>
/// Historique d'édition ; ses suivis sont chargés une fois puis gardés en mémoire, et ses écritures
/// en base réussissent et lui donnent un identifiant.
/// </summary>
[Serializable]
public sealed class HistoTest : BaseEditHisto
{
    private static int _dernierId;

    public HistoTest()
    {
    }

    [Obsolete(DiagnosticId = "SYSLIB0051")]
    public HistoTest(SerializationInfo info, StreamingContext context) : base(info, context)
    {
    }

    public bool Supprime { get; private set; }

    protected override BaseModeleEdition GiveModele(int idModele) => null;

    protected override IUpdatableDataEntityCollection LoadRelatedSuivis()
    {
        if (LoadedSuivis)
        {
            return Suivis;
        }
        BeginLoadingSuivi();
        var suivis = new UpdatableDataEntityCollection<SuiviTest>();
        EndLoadingSuivi();
        return suivis;
    }

    protected override bool InternalSaveToDatabase()
    {
        DatabasePrimaryKeyValue ??= Interlocked.Increment(ref _dernierId);
        return true;
    }

    protected override bool InternalDeleteFromDatabase()
    {
        Supprime = true;
        return true;
    }
}

/// <summary>
/// Suivi d'un historique ; son rang maximum est celui que le test lui donne.
/// </summary>
[Serializable]
public sealed class SuiviTest : BaseEditHistoSuivi
{
    public SuiviTest()
    {
    }

    [Obsolete(DiagnosticId = "SYSLIB0051")]
    public SuiviTest(SerializationInfo info, StreamingContext context) : base(info, context)
    {
    }

    public byte RangMaximumEnBase { get; set; }
    public bool Supprime { get; private set; }

    /// <summary>
    /// Un suivi valide de l'historique, au rang donné.
    /// </summary>
    public static SuiviTest Nouveau(int codeEditHisto, byte rang) => new()
    {
        CodeEditHisto = codeEditHisto,
        Rang = rang,
        DateHeureEdition = new DateTime(2026, 1, 15, 10, 30, 0),
        SuiviReponse = true
    };

    protected override byte LoadRangMaximum() => RangMaximumEnBase;

    protected override bool InternalSaveToDatabase() => true;

    protected override bool InternalDeleteFromDatabase()
    {
        Supprime = true;
        return true;
    }
}

/// <summary>
/// Vue sur un historique et l'un de ses suivis.
/// </summary>
[Serializable]
public sealed class VueTest : BaseEditHistoView
{
    public VueTest(BaseEditHisto editHisto, byte rang) : base(editHisto, rang)
    {
    }

    [Obsolete(DiagnosticId = "SYSLIB0051")]
    public VueTest(SerializationInfo info, StreamingContext context) : base(info, context)
    {
    }

    public override string CommuneTiers => "Lyon";
    public override string DenominationCourteTiers => "Dupont";
    public override string DenominationTiers => "Dupont SA";
    public override string IdentifiantTiers => "T1";

    protected override bool InternalSaveToDatabase() => true;

    protected override bool InternalDeleteFromDatabase() => true;
}

/// <summary>
/// Un historique valide, enregistré, avec des suivis enregistrés aux rangs 0 à <paramref name="nombreSuivis"/> - 1.
/// </summary>
public static class Historiques
{
    public static HistoTest Enregistre(int nombreSuivis, string codeExterne = "C1")
    {
        var histo = new HistoTest { CodeExterne = codeExterne, CodeModele = 1, ExternalLink = new LienTest(3, 5) };
        Assert.True(histo.SaveToDatabase());
        for (byte rang = 0; rang < nombreSuivis; rang++)
        {
            var suivi = SuiviTest.Nouveau(histo.Id, rang);
            Assert.True(suivi.SaveToDatabase());
            histo.AddSuivi(suivi);
        }
        Assert.True(histo.SaveToDatabase());
        return histo;
    }
}
