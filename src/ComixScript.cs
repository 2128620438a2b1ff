/*
 * Shows comic slides once, with the game paused: Start stops the MMusic source and sets timeScale
 * to 0, each left click advances a slide, and running past the last slide restores time and music,
 * saves the seen flag in PlayerPrefs and destroys this object.
 */
using UnityEngine;
using UnityEngine.UI;

public class ComixScript : MonoBehaviour
{
	public GameObject back;
	
    public Image comixImage;
    public Text comixText;
    public Sprite[] comixSprites;
    public string[] comixTexts;
    int currentComixID;
    AudioSource aS;
    private bool comixShown;

    void Start()
    {
        aS = GameObject.Find("MMusic").GetComponent<AudioSource>();
        aS.Stop();
        Time.timeScale = 0.0f;
        LoadComix();
        if(comixShown)
        {
            EndComix();
        }
        // Starts at -1 so the NextComix call below lands on slide 0.
        currentComixID = -1;
        NextComix();
    }


    // Update is called once per frame
    void Update()
    {
        // Update still runs at timeScale 0, so clicks work during the pause.
        if (Input.GetMouseButtonDown(0))
        {
            NextComix();
        }
	}
	
	void SaveComix()
    {
        int comixSeen = comixShown ? 1 : 0;
        PlayerPrefs.SetInt("ComisShown", comixSeen);
    }
	
	void LoadComix()
    {
        comixShown = PlayerPrefs.GetInt("ComisShown", 0) == 1 ? true : false;
    }

    void NextComix()
    {
        currentComixID++;
        if (currentComixID >= comixSprites.Length)
        {
            EndComix();
            return;
        }
        comixImage.sprite = comixSprites[currentComixID];
        comixText.text = XLocalization.Get(comixTexts[currentComixID]);
    }

    void EndComix()
    {
        comixShown = true;
        SaveComix();
        Time.timeScale = 1.0f;
        aS.Play();
        Destroy(gameObject);
    }

    public void ShowComix()
    {
        back.SetActive(true);
    }
}
