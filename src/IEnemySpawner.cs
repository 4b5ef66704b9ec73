/// <summary>
/// A wave step's spawner: WaveStep starts it and WaveCtrl polls it until it has finished.
/// </summary>
public interface IEnemySpawner
{
	void StartSpawn();
	bool HasFinished();
}
