/*
 * Tests that an edit model copies the capabilities it is built from, and that the dictionary and
 * collection bases can be built from a model list. It also tests that serializable edit objects
 * come back intact after a serialization round trip. The round trip writes an object with
 * GetObjectData and rebuilds a new instance through its serialization constructor, whether public
 * or not. Models are compared member by member with CapaciteComparer. Histories, their follow-ups
 * and views are compared field by field after the copy.
 */
using System.Reflection;
using GallaTor.Objets.Editions;

namespace GallaTor.Tests;

/// <summary>
/// Capacités d'un modèle d'édition, telles qu'une édition les déclare.
/// </summary>
public sealed record CapaciteTest(int CodeModele) : ICapaciteEdition
{
    /// <summary>
    /// Only the code varies between instances: code 4 gives the title "Modèle 4", and every flag is
    /// a constant.
    /// </summary>
    public string Titre => "Modèle " + CodeModele;
    public bool HasReedition => true;
    public bool ShowInList => false;
    public bool CanEditRelance => true;
    public bool CanEditMasse => false;
    public bool CanEditPonctuelle => true;
    public bool CanSuiviReponse => true;
    public Type ClassType => typeof(PublipostageTest);
}

/// <summary>
/// Minimal concrete subclasses, so that the generic dictionary and collection bases can be built
/// from a model list.
/// </summary>
public sealed class DictionnaireModelesTest(IEnumerable<BaseModeleEdition> modeles) : BaseModeleEditionDictionary<BaseModeleEdition>(modeles);

public sealed class CollectionModelesTest(IEnumerable<BaseModeleEdition> modeles) : BaseModeleEditionCollection<BaseModeleEdition>(modeles);

/// <summary>
/// Description des modèles et sérialisation des objets d'édition.
/// </summary>
public sealed class ModeleTests
{
    /// <summary>
    /// Activator looks for a constructor taking (SerializationInfo, StreamingContext), public or
    /// not, and passes it the filled info. A default context is used for both the write and the
    /// rebuild.
    /// </summary>
    private static T AllerRetour<T>(T objet) where T : SerializableObject
    {
        var info = new SerializationInfo(objet.GetType(), new FormatterConverter());
        objet.GetObjectData(info, default);
        return (T)Activator.CreateInstance(objet.GetType(), BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic,
                                           null, [info, default(StreamingContext)], null);
    }

    [Fact]
    public void Modele_CopieLesCapacitesEtSeRangeParCode()
    {
        // Codes 4 and 7 let the lookup by code pick the second model.
        var modeles = new[] { new BaseModeleEdition(new CapaciteTest(4)), new BaseModeleEdition(new CapaciteTest(7)) };

        // The model must expose the same nine capability values as the CapaciteTest it was built
        // from.
        Assert.Equal(new CapaciteTest(4) as ICapaciteEdition, modeles[0], new CapaciteComparer());
        Assert.Same(modeles[1], new DictionnaireModelesTest(modeles)[7]);
        // The collection must list the models in the order given.
        Assert.Equal(modeles, new CollectionModelesTest(modeles));
    }

    [Fact]
    public void AllerRetour_ModeleEtObjetLie()
    {
        var modele = new BaseModeleEdition(new CapaciteTest(4));

        // The link must come back equal to a fresh (3, 5) under its own equality.
        Assert.Equal(modele, AllerRetour(modele), new CapaciteComparer());
        Assert.Equal(new LienTest(3, 5), AllerRetour(new LienTest(3, 5)));
    }

    [Fact]
    public void AllerRetour_HistoriqueAvecLienEtSuivisPuisSaVue()
    {
        // Follow-up 1 gets a saved response, so the copy has to carry a non-null code and date.
        var histo = Historiques.Enregistre(2);
        histo.GetSuivi(1).EnregistreReponse("OK");
        Assert.True(histo.GetSuivi(1).SaveToDatabase());
        var vue = new VueTest(histo, 1);

        var copie = AllerRetour(histo);
        // The view is serialized on its own, and its copy is checked on id, rank and response.
        var copieVue = AllerRetour(vue);

        Assert.Equal((histo.Id, histo.CodeExterne, histo.CodeModele, histo.TypeEdition, histo.ExternalLink, histo.EstPersistant),
                     (copie.Id, copie.CodeExterne, copie.CodeModele, copie.TypeEdition, copie.ExternalLink, copie.EstPersistant));
        // Follow-ups are compared through their text form, since the copies are separate objects.
        Assert.Equal(histo.Suivis.Cast<IEditHistoSuivi>().Select(Decrire), copie.Suivis.Cast<IEditHistoSuivi>().Select(Decrire));
        Assert.Equal((vue.Id, vue.Rang, vue.CodeReponse, vue.DateReponse), (copieVue.Id, copieVue.Rang, copieVue.CodeReponse, copieVue.DateReponse));
    }

    private static string Decrire(IEditHistoSuivi suivi)
    {
        // Dates use the round-trip "O" format, so any change in ticks or kind shows as a mismatch.
        // A null DateReponse formats as an empty string.
        return $"{suivi.CodeEditHisto}/{suivi.Rang}/{suivi.DateHeureEdition:O}/{suivi.SuiviReponse}/{suivi.CodeReponse}/{suivi.DateReponse:O}";
    }

    private sealed class CapaciteComparer : IEqualityComparer<ICapaciteEdition>
    {
        public bool Equals(ICapaciteEdition x, ICapaciteEdition y)
        {
            // All nine capability members are compared together as one tuple.
            return (x.CodeModele, x.Titre, x.HasReedition, x.ShowInList, x.CanEditRelance, x.CanEditMasse, x.CanEditPonctuelle, x.CanSuiviReponse, x.ClassType)
                == (y.CodeModele, y.Titre, y.HasReedition, y.ShowInList, y.CanEditRelance, y.CanEditMasse, y.CanEditPonctuelle, y.CanSuiviReponse, y.ClassType);
        }

        /// <summary>
        /// Hashing on the code alone agrees with Equals, because equal capabilities always share
        /// their code.
        /// </summary>
        public int GetHashCode(ICapaciteEdition obj) => obj.CodeModele;
    }
}
