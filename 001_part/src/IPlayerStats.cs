/// <summary>
/// Player statistics: kills, deaths, assists, score, rank, level and experience as unsigned ints,
/// add/remove pairs for kill and experience listeners receiving uint values, coroutines to load and
/// save, and a reset call.
/// </summary>
internal interface IPlayerStats
{
	uint GetKills();
	uint GetDeaths();
	uint GetAssists();
	uint GetScore();
	uint GetRank();
	void AddKillListener(System.Action<uint> listener);
	void RemoveKillListener(System.Action<uint> listener);
	uint GetLevel();
	uint GetExperience();
	void AddExperienceListener(System.Action<uint> listener);
	void RemoveExperienceListener(System.Action<uint> listener);
	System.Collections.IEnumerator LoadStatsRoutine();
	System.Collections.IEnumerator SaveStatsRoutine();
	void ResetStats();
}
