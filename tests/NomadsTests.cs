/*
 * Checks through the stub engine that the mod loads content only after the game's services exist,
 * and that spear hits flip a weapon's alignment. The tests share the static database and object
 * lists.
 */
namespace Nomads.Tests
{
    using System.Linq;
    using DM;
    using Landfall.TABS;
    using Landfall.TABS.Workshop;
    using UnityEngine;
    using Xunit;

    public class NomadsTests
    {
        [Fact]
        public void LoadsTheModOnceServicesAreUp()
        {
            ContentDatabase database = ContentDatabase.Instance();
            new GameObject().AddComponent<NomadsInit>();
            GameObject.Frame();
            // This holds only while no earlier test has filled the shared singleton.
            Assert.Empty(database.Content);
            GameObject game = new GameObject();
            game.AddComponent<ServiceLocator>();
            game.AddComponent<SaveLoaderService>();
            game.AddComponent<CustomContentLoaderModIO>();
            GameObject.Frame();
            GameObject.Frame();
            Assert.Equal(new[] { typeof(Faction), typeof(UnitBlueprint), typeof(GameObject) }, database.Content.Select(entry => entry.GetType()));
            Assert.Contains(((GameObject)database.Content[2]).GetComponent<WeaponItem>().Entity.Name, database.Localization.Keys);
        }

        [Fact]
        public void SpearTurnsAtEachHitAfterItsEvent()
        {
            GameObject spear = new GameObject();
            MeleeWeapon weapon = spear.AddComponent<MeleeWeapon>();
            CollisionEvent hits = spear.AddComponent<CollisionEvent>();
            string seen = "";
            // The collisionAction field starts null, so the hits below depend on the spear
            // behavior setting it while it is being added.
            spear.AddComponent<Classes.FootmanSpearBehavior>().swingStateEvent.AddListener(() => seen += weapon.weaponAlignment + " ");
            hits.collisionAction(new Collision());
            seen += weapon.weaponAlignment + " ";
            hits.collisionAction(new Collision());
            // Alignment starts at Swing, the enum's zero. The listener fires once over both hits
            // and sees Stab. The first hit leaves Stab, and the second leaves Swing.
            Assert.Equal("Stab Stab Swing", seen + weapon.weaponAlignment);
        }
    }
}
