/*
 * Moves its object by move × walkSpeed × deltaTime, e.g. (0,0,1) × 2 × 0.1 = 0.2 along z; after
 * SetIsStandable(false), Move does nothing until it is set true again.
 */
using UnityEngine;

namespace UnityStandardAssets.Characters.ThirdPerson
{
    /// <summary>
    /// Ходьба персонажа
    /// </summary>
    public class GTAThirdPersonCharacter : MonoBehaviour
    {
        public float walkSpeed = 2; // Скорость ходьбы
        private bool isStandable = true;

        public void SetIsStandable(bool standable)
        {
            isStandable = standable;
        }

        public void Move(Vector3 move, bool crouch, bool jump)
        {
            if (!isStandable)
                return;
            transform.position += move * walkSpeed * Time.deltaTime;
        }
    }
}
