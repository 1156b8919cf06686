/// <summary>
/// Problem labels: parking cars, token, ranking, wrong date and token, plus a run of token entries
/// with numeric suffixes.
/// </summary>
public enum Problem
{
  ParkingCars,	
	Token,
	Ranking,
	TokenInVersion80,
	TokenInVersion81,
	TokenInVersion82,
	TokenInVersion83,
	TokenInVersion86,
	TokenInVersion87,
	TokenInVersion88,
	TokenInVersion89,
	TokenInVersion91,
	TokenInVersion92,
	TokenInVersion93,
	TokenInVersion94,
	TokenInVersion95,
	TokenInVersion96,
	TokenInVersion98,
	TokenInVersion99,
	TokenInVersion100,
	WrongDateAndToken,
	TokenInVersion101
}
