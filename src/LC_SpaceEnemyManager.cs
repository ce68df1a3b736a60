public class LC_SpaceEnemyManager
{
    private static LC_SpaceEnemyManager instance;
    public static LC_SpaceEnemyManager Instance
    {
        get
        {
            if (instance == null)
            {
                instance = new LC_SpaceEnemyManager();
            }
            return instance;
        }
    }

    public void OnUpdate(float _dt)
    {
    }

    public void CleanEnemy()
    {
    }
}
