/*
 * Read-only summary of one drawing template, used as an item of `DrawingTemplateList`. The list
 * builds each item through `Child_Fetch` from queried columns, and `OnObjectSaved` later refreshes
 * an item in place after the editable template is saved. The name is wrapped in a `SortValueItem`
 * and passed with the category to the base `SetCategoryProperties`. Two items are equal when both
 * their `Id` and their `Name` match.
 */
using System;
using Csla;
using Dravidor.Business;
using Dravidor.Business.Csla;
using Dravidor.Cooperative.Business;
using Dravidor.Cooperative.DalEf;
using Dravidor.SqlClient.Csla;
using RalnoVel.TelriRex.DalEf;

namespace RalnoVel.TelriRex.Business;

/// <summary>
/// DrawingTemplateInfo (read only object).
/// </summary>
[Serializable]
public class DrawingTemplateInfo : CategoryReadOnlyBase<DrawingTemplateInfo>
{
    public static readonly PropertyInfo<SortValueItem> NameProperty = RP<SortValueItem>(p => p.Name, StringsBiz.Name);
    public static readonly PropertyInfo<string> Title1Property = RP<string>(p => p.Title1, StringsCtb.Title1);
    public static readonly PropertyInfo<string> Title2Property = RP<string>(p => p.Title2, StringsCtb.Title2);
    public static readonly PropertyInfo<string> Title3Property = RP<string>(p => p.Title3, StringsCtb.Title3);
    public static readonly PropertyInfo<string> Title4Property = RP<string>(p => p.Title4, StringsCtb.Title4);
    public static readonly PropertyInfo<string> FolderProperty = RP<string>(p => p.Folder, StringsBiz.Folder);

    /// <summary>
    /// Gets the Name value
    /// </summary>
    public SortValueItem Name { get; private set; }

    /// <summary>
    /// Gets the Title1 value
    /// </summary>
    public string Title1 { get; private set; }

    /// <summary>
    /// Gets the Title2 value
    /// </summary>
    public string Title2 { get; private set; }

    /// <summary>
    /// Gets the Title3 value
    /// </summary>
    public string Title3 { get; private set; }

    /// <summary>
    /// Gets the Title4 value
    /// </summary>
    public string Title4 { get; private set; }

    /// <summary>
    /// Gets the Folder value
    /// </summary>
    public string Folder { get; private set; }

    /// <summary>
    /// Shows the wrapped name's text.
    /// </summary>
    public override string ToString()
    {
        return Name.ToString();
    }

    /// <summary>
    /// Leaves `Id` unchanged, so the caller must pass the template with the same id; the list finds
    /// the item by id before calling this. `Title1` and `Title2` come through the editable getters,
    /// so they are empty when their override is off.
    /// </summary>
    public void OnObjectSaved(DrawingTemplate drawingTemplate)
    {
        Name = new SortValueItem(drawingTemplate.Name);
        Title1 = drawingTemplate.Title1;
        Title2 = drawingTemplate.Title2;
        Title3 = drawingTemplate.Title3;
        Title4 = drawingTemplate.Title4;
        Folder = drawingTemplate.Folder;
        SetCategoryProperties(drawingTemplate.Category, Name);
    }

    #region Equality

    /// <summary>
    /// Any object that is not a `DrawingTemplateInfo`, including null, is unequal; other objects go
    /// to the typed overload.
    /// </summary>
    public override bool Equals(object obj)
    {
        var item = obj as DrawingTemplateInfo;

        if (item == null)
            return false;
        else
            return Equals(item);
    }

    public bool Equals(DrawingTemplateInfo item)
    {
        if (item == null)
            return false;

        // `Name` is compared with the `SortValueItem` `==` operator.
        return Id == item.Id && Name == item.Name;
    }

    public override int GetHashCode()
    {
        // Hashes only `Id`, which stays consistent with `Equals`, since equal items always share
        // an `Id`.
        return Id.GetHashCode();
    }

    #endregion

    #region Data Access

    /// <summary>
    /// The parameter order must match the `FetchChild` argument order used by the list: id,
    /// category, name, four titles, then folder.
    /// </summary>
    private void Child_Fetch(Guid id, string category, string name, string title1, string title2, string title3, string title4, string folder)
    {
        Id = id;
        Name = new SortValueItem(name);
        Title1 = title1;
        Title2 = title2;
        Title3 = title3;
        Title4 = title4;
        Folder = folder;
        SetCategoryProperties(category, Name);
    }

    #endregion

    #region Friendly Names

    protected override string FriendlyNameSingular
    {
        get { return StringsCtb.DrawingTemplate; }
    }
    protected override string FriendlyNamePlural
    {
        get { return StringsCtb.DrawingTemplates; }
    }

    #endregion
}
