/*
 * Flips a spear between stabbing and swinging each time its object collides. Start caches the
 * sibling MeleeWeapon and, if a CollisionEvent is present, subscribes DoCollision to it, and every
 * collision then calls ChangeState. ChangeState toggles the stored state, fires the matching
 * UnityEvent, and sets the weapon alignment to match. Start must have run before ChangeState,
 * since meleeWeapon is only assigned there.
 */
namespace Nomads.Classes
{
    using Landfall.TABS;
    using UnityEngine;
    using UnityEngine.Events;

    /// <summary>
    /// Classic custom weapon , MonoBehaviour specifically for Footman Spear to toggle its weapon alignment between stab and swing on each collision
    /// </summary>
    public class FootmanSpearBehavior : MonoBehaviour
    {
        public UnityEvent stabStateEvent, swingStateEvent;

        public enum weaponState
        {
            Swing,
            Stab
        }

        private MeleeWeapon meleeWeapon;
        public weaponState m_currentState;

        private CollisionWeapon colWeapon;

        public void ChangeState()
        {
            // Any state other than Stab moves to Stab, so starting from the default Swing, the
            // first collision gives Stab and the second gives Swing.
            if (m_currentState != weaponState.Stab)
            {
                this.m_currentState = weaponState.Stab;
                this.stabStateEvent.Invoke();
                this.meleeWeapon.weaponAlignment = Weapon.WeaponAlignment.Stab;
            }
            else
            {
                this.m_currentState = weaponState.Swing;
                this.swingStateEvent.Invoke();
                this.meleeWeapon.weaponAlignment = Weapon.WeaponAlignment.Swing;
            }
        }

        private void Start()
        {
            this.meleeWeapon = this.GetComponent<MeleeWeapon>();
            this.colWeapon = this.GetComponent<CollisionWeapon>();
            CollisionEvent collisionEvent = GetComponent<CollisionEvent>();
            // Without a CollisionEvent nothing is subscribed, and the state changes only through
            // direct ChangeState calls.
            if(collisionEvent)
                collisionEvent.collisionAction += this.DoCollision;
        }

        private void DoCollision(Collision collision)
        {
            this.ChangeState();
        }
    }
}
