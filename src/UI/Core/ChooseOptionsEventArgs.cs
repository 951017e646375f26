namespace GallaTor.UI.Core;

/// <summary>
/// Demande au formulaire de choisir parmi des éléments proposés cochés ; le formulaire décoche
/// ceux qu'il écarte et marque la demande Handled, ou Cancel s'il abandonne.
/// </summary>
public sealed class ChooseOptionsEventArgs(string titre, string message, UserCheckElementCollection elements) : EventArgs
{
    public string Titre { get; } = titre;
    public string Message { get; } = message;
    public UserCheckElementCollection Elements { get; } = elements;
    public bool Handled { get; set; }
    public bool Cancel { get; set; }
}

/// <summary>
/// Elément proposé au choix de l'utilisateur, coché au départ.
/// </summary>
public sealed class UserCheckElement(Guid id, string description)
{
    public Guid Id { get; } = id;
    public string Description { get; } = description;
    public bool Checked { get; set; } = true;
}

/// <summary>
/// Eléments proposés au choix de l'utilisateur.
/// </summary>
public sealed class UserCheckElementCollection : Collection<UserCheckElement>
{
    public void Add(Guid id, string description)
    {
        Add(new UserCheckElement(id, description));
    }
}
