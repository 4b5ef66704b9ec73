// Token: 0x02000019 RID: 25
public class SilentBullet : Bullet
{
}
