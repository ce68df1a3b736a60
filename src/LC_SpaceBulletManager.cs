public class LC_SpaceBulletManager
{
    private static LC_SpaceBulletManager instance;
    public static LC_SpaceBulletManager Instance
    {
        get
        {
            if (instance == null)
            {
                instance = new LC_SpaceBulletManager();
            }
            return instance;
        }
    }

    public void OnUpdate(float _dt)
    {
    }

    public void CleanBullet()
    {
    }
}
