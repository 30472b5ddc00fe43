/*
 * Two plain enums numbered from 0, so None and Oberste are defaults.
 */
namespace K3Daten.Data;

#region enum LeitungsBereich
public enum LeitungsBereich
{
    None,
    Pflege,
    Küche,
    Reinigung
}
#endregion
#region enum hierarchieebene
public enum hierarchieebene
{
    Oberste,
    Ebene2,
    Ebene3,
    Ebene4
}
#endregion
