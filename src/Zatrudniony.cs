/// <summary>
/// A plain record of typStanowiska, idStanowiska and a PracownikDane, all set by its constructor,
/// with no logic.
/// </summary>
public class Zatrudniony
{
	public string typStanowiska;
	public int idStanowiska;
	public PracownikDane pracownikDane;

	public Zatrudniony(string typStanowiska, int idStanowiska, PracownikDane pracownikDane)
	{
		this.typStanowiska = typStanowiska;
		this.idStanowiska = idStanowiska;
		this.pracownikDane = pracownikDane;
	}
}
