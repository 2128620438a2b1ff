/// <summary>
/// То, что может гореть
/// </summary>
public interface IFire
{
    float FireResistance { get; }
    void DealFireDamage(float damage);
}
