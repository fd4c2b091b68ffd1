/*
 * Runs the mod as a script. It starts the mod, brings the game services up over several frames,
 * then strikes a spear three times and logs its alignment after each hit.
 */
#:project ../src/Nomads.csproj
using Landfall.TABS;
using Landfall.TABS.Workshop;
using Nomads;
using UnityEngine;

// As BepInEx and then the game do.
new GameObject().AddComponent<NomadsInit>();
GameObject.Frame();
GameObject game = new GameObject();
game.AddComponent<ServiceLocator>();
game.AddComponent<SaveLoaderService>();
game.AddComponent<CustomContentLoaderModIO>();
// The tests also wait these two frames before content appears.
GameObject.Frame();
GameObject.Frame();

GameObject spear = new GameObject();
MeleeWeapon weapon = spear.AddComponent<MeleeWeapon>();
CollisionEvent hits = spear.AddComponent<CollisionEvent>();
spear.AddComponent<Nomads.Classes.FootmanSpearBehavior>();
for (int i = 0; i < 3; i++)
{
    hits.collisionAction(new Collision());
    Debug.Log("Hit: " + weapon.weaponAlignment);
}
