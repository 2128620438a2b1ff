using UnityEngine;

[RequireComponent(typeof(Rigidbody))]
/// <summary>
/// Класс Холотоф
/// </summary>
public class MolotovBottle : MonoBehaviour {
    public GameObject firePrefab; //  Префаб огня
    AudioSource audioSource;
    void Start()
    {
        audioSource =GetComponent<AudioSource>();
    }
	// Update is called once per frame
	void Update () {
	
	}
    // При столкновении создается огонь, воспроизводится звук и снаряд уничтожается
    void OnCollisionEnter(Collision other)
    {
        // Fire spawns at the bottle's position on the first contact with any collider.
        Instantiate(firePrefab, transform.position, new Quaternion());
        AudioSource.PlayClipAtPoint(audioSource.clip, transform.position);
        Destroy(gameObject);
    }
}
