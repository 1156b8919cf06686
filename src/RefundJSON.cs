/// <summary>
/// Holds account totals; counts use long so large balances do not overflow int.
/// </summary>
public class RefundJSON
{
    public string nick; // nick gracza
    public string company_name; // ksywa firmy
    public long money; // posiadane monety
    public long crystals; // posiadane kryształki
    public long fans; // posiadani fani
    public int prestige_level; // poziom prestiżu
    public int highest_car_researched; // najwyższy poziom badawczy samochodu
    public int highest_building_lvl; // najwyższy poziom budynku
    public string created_at; // data stworzenia gry
}
