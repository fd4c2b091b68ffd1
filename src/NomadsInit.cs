/*
 * Registers custom units and items with the game once its services exist. Awake starts a coroutine
 * that waits for a ServiceLocator and then a save loader service before calling LoadMod_Delayed.
 * That method reads a database component from the embedded asset bundle and hands its
 * localization, factions, blueprints and unit creator data to the UFoxLib helpers. It then logs
 * prop and weapon GUIDs and asks the mod.io content loader to refresh mods.
 */
namespace Nomads
{
    using BepInEx;
    using Classes;
    using DM;
    using Landfall.TABS;
    using Landfall.TABS.Workshop;
    using System.Collections;
    using System.Reflection;
    using UFoxLib;
    using UnityEngine;
    using AssetDatabase = UFoxLib.ObletixModAssetDatabase;

    [BepInDependency("obletix.ufoxlib")]
    [BepInPlugin("obletix.longship.nomads", "NomadsMod", "0.0.1")]
    public class NomadsInit : BaseUnityPlugin
    {
        /// <summary>
        /// Actual custom unit assets
        /// </summary>
        public static AssetBundle nomadsBundle = AssetBundle.LoadFromStream(Assembly.GetExecutingAssembly().GetManifestResourceStream("nomads"));

        private void Awake()
        {
            this.StartCoroutine(this.WaitForService());
        }

        private IEnumerator WaitForService()
        {
            // Each WaitUntil re-checks once per frame, and the service is queried only after a
            // ServiceLocator object exists.
            yield return new WaitUntil(() => FindObjectOfType<ServiceLocator>() != null);
            yield return new WaitUntil(() => ServiceLocator.GetService<ISaveLoaderService>() != null);

            this.LoadMod_Delayed();

            yield break;
        }

        /// <summary>
        /// Load the unit database
        /// </summary>
        private void LoadMod_Delayed()
        {
            ContentDatabase modDB = ContentDatabase.Instance();
            AssetDatabase units = nomadsBundle.LoadAsset<GameObject>("NomadsDatabase").GetComponent<AssetDatabase>();

            ObletixModUtilities.AddLocalization(units.m_localizationEntries);
            ObletixModUtilities.AddFactions(modDB, units);
            ObletixModUtilities.AddUnitBlueprints(modDB, units);
            ObletixModUtilities.AddUnitCreatorPass(modDB, units);
            this.DebugItemGuids(units);

            // Refreshes mod content only after all database entries have been added.
            ServiceLocator.GetService<CustomContentLoaderModIO>().QuickRefresh(WorkshopContentType.Mod);

            Debug.Log("---NOMADS v0.0.1 loaded succesfuly!");
        }

        private void DebugItemGuids(AssetDatabase items)
        {
            Debug.Log("---NOMADS: Start printing items...");

            for (int i = 0; i < items.m_props.Count; i++)
            {
                // Each entry in m_props is expected to carry a PropItem, and each m_weapons entry
                // a WeaponItem.
                PropItem prop = items.m_props[i].GetComponent<PropItem>();
                Debug.Log(prop.Entity.Name + " " + prop.Entity.GUID);
            }

            for (int i = 0; i < items.m_weapons.Count; i++)
            {
                WeaponItem weapon = items.m_weapons[i].GetComponent<WeaponItem>();
                Debug.Log(weapon.Entity.Name + " " + weapon.Entity.GUID);
            }

            // The total is props plus weapons, so 3 props and 2 weapons log a count of 5.
            Debug.Log("---NOMADS: Done printing guids for item count: " + (items.m_props.Count + items.m_weapons.Count));
        }
    }
}
