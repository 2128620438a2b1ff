using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Квест по удалению от преследователей
/// </summary>
public class BreakAwayFromPersecution : MonoBehaviour
{
    private Transform dialogWin; // Диалоговое окно
    
    private Slider slider; //Ползунок в окне

    public Transform dialogWindow;  // Префаб диалогового окна        
    
    public float distanceToEscape; // Дистанция удаления
    
    private Transform target; // Цель преследования
    public Vector3 offset; // Позиция соответсвующая старту
    float value; // тукущая вьычесленная дистанция

    void Start()
    {
        target = Camera.main.transform; //камера следит за игроком
        // Requires an RCC_CarControllerV3 on the same object as this quest.
        StartCoroutine(GetComponent<RCC_CarControllerV3>().StartEngine()); // включение двигателя
        dialogWin = Instantiate(dialogWindow); // активация окна
        slider = dialogWin.GetComponentInChildren<Slider>();
        // The bar fills as the distance to the target grows, and the quest finishes once it passes
        // distanceToEscape.
        slider.maxValue = distanceToEscape;
        // The chasing car is placed offset behind the camera position, not the player.
        transform.position = target.transform.position - offset; // перемещение в стартовую позицию
    }

    // Update is called once per frame. Проверка на убегание
    void Update()
    {
        if (target)
            GetComponent<RCC_AICarController>().target = target;
        UpdateSlider();
    }

    /// <summary>
    /// Never called here, so target stays on the main camera transform.
    /// </summary>
    void UpdateTarget()
    {
        if (CharParameters_Kostil.inst.gameObject.activeSelf)
        {
            target = CharParameters_Kostil.inst.gameObject.transform;
        }
        else if (Camera.main.transform.root.GetComponent<RCC_Camera>().playerCar)
        {
            target = Camera.main.transform.root.GetComponent<RCC_Camera>().playerCar;
        }
        else
        {
            Debug.Log("player died");
        }
    }

    void UpdateSlider()
    {
        if (target)
        {
            value = (transform.position-target.transform.position).magnitude;
            slider.value = value;
        }
        // Sits outside the target check, so once the target is lost the last measured distance is
        // still compared every frame.
        if (slider.maxValue < value)
        {
            Destroy(dialogWin.gameObject);
            // Needs a BaseQuest on this object or a parent; dialogWin is destroyed first, so this
            // block must run only once.
            GetComponentInParent<BaseQuest>().Completed(true);
        }

    }
}
