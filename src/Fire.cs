using UnityEngine;
[RequireComponent(typeof(Rigidbody))]
public class Fire : MonoBehaviour {
    public float damage; // Урон в секунду
    public float lifeTime; // Время жизни в секундах
    float currentLifeTime; // Время прожиго огня

    void Start()
    {
    }
    // Update is called once per frame
    void Update()
    {
        // Counts burn time in seconds; the fire object destroys itself once this passes lifeTime.
        currentLifeTime += Time.deltaTime;
        if (lifeTime<currentLifeTime)
        {
            Destroy(gameObject);
        }
    }
    // Обработака поджога по тригеру
    private void OnTriggerStay(Collider other)
    {
        // Deals damage per second: each physics step the target stays inside the trigger gets its share.
        if (other.gameObject.GetComponent<IFire>() != null)
        {
            other.gameObject.GetComponent<IFire>().DealFireDamage(damage * Time.deltaTime);
            // Spreads only to targets with zero fire resistance that carry no Fire child yet, so
            // one target never gets more than one attached copy.
            if ((other.gameObject.GetComponent<IFire>().FireResistance==0) &&(other.transform.GetComponentsInChildren<Fire>().Length == 0))
            {
                // Copies this fire object with its current timer, so the copy burns only for what
                // remains of lifeTime.
                GameObject fire = GameObject.Instantiate(this.gameObject, Vector3.zero, new Quaternion());
                fire.transform.SetParent(other.gameObject.transform);
                fire.transform.localPosition = Vector3.zero;
            }
        }
    }
}
