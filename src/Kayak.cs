/*
 * Defines the six selectable kayaks as fixed stat sets and stores the one in use in PlayerPrefs as
 * its Id. Each static kayak property builds a new Kayak on every read, so two reads are distinct
 * objects. For that reason equals compares type and colour rather than references. Reading the
 * in-use kayak maps the saved id back to a kayak, with id 1 when the key is absent or unknown.
 * Speed scales forward force and Agility scales turning torque in CharacterController.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

/// <summary>
/// Logically represents a kayak.
/// </summary>
public class Kayak
{
    /// <summary>
    /// Three kayaks share each prefab name and differ only by the colour KayakRuntimeLoader
    /// applies.
    /// </summary>
    private const string PlayboatPrefabName = "Kayak01";

    private const string CreekerPrefabName = "Kayak02";

    /// <summary>
    /// turningAbility is stored as Agility; only SuperBad passes a null grade.
    /// </summary>
    public Kayak(int Id, KayakType type, string friendlyName, float speed, float turningAbility, string prefabName, Color boatColour, string description, Grade? unlocksOnGrade)
    {
        this.Id = Id;
        this.KayakType = type;
        this.FriendlyName = friendlyName;
        this.Speed = speed;
        this.Agility = turningAbility;
        this.PrefabName = prefabName;
        this.BoatColour = boatColour;
        this.Description = description;
        this.UnlocksOnGrade = unlocksOnGrade;
    }

    public float Speed { get; private set; }

    public float Agility { get; private set; }

    public KayakType KayakType { get; private set; }

    public string PrefabName { get; private set; }

    public Color BoatColour { get; private set; }

    public int Id { get; private set; }

    public string Description { get; private set; }

    public string FriendlyName { get; private set; }

    public Grade? UnlocksOnGrade { get; private set; }

    /// <summary>
    /// A new list on each read, ordered by Id from 1 to 6.
    /// </summary>
    public static List<Kayak> AllKayaks
    {
        get
        {
            return new List<Kayak>
            {
                SuperBad,
                OneBall,
                OtherBad,
                TwoBall,
                ReallyBad,
                ThreeBall
            };
        }
    }

    /// <summary>
    /// Logs every lookup and returns null for any type outside the six cases.
    /// </summary>
    public static Kayak getKayak(KayakType type)
    {
        Debug.Log("Kayak Type: " + type.ToString());
        switch(type)
        {
            case KayakType.DissStick_SuperBad: return SuperBad;
            case KayakType.One_Waka: return OneBall;
            case KayakType.OtherStick: return OtherBad;
            case KayakType.Two_Waka: return TwoBall;
            case KayakType.VeryMad: return ReallyBad;
            case KayakType.Three_waka: return ThreeBall;
            default:
                return null;
        }
    }

    /// <summary>
    /// Id 1 must stay in step with the case 1 mapping and the default in _kayakInUse.
    /// </summary>
    public static Kayak SuperBad
    {
        get
        {
            return new Kayak(
                Id: 1,
                type: KayakType.DissStick_SuperBad,
                friendlyName: "Mad",
                speed: 1f,
                turningAbility:  2f,
                prefabName: PlayboatPrefabName,
                boatColour: new Color(0.9490196f, 0.40392157f, 0.13333334f),
                description: "A nimble kayak. The Tie fighter of the surf.",
                unlocksOnGrade: null
            );
        }
    }

    public static Kayak OneBall
    {
        get
        {
            return new Kayak(
                Id: 2,
                type: KayakType.One_Waka,
                friendlyName: "Mangaho Falls",
                speed: 1.1f,
                turningAbility: 1.7f,
                prefabName: CreekerPrefabName,
                boatColour: new Color(0f, 0.53333336f, 0.3254902f),
                description: "A stable and bulky kayak. Suitabe for hesitant paddlers.",
                unlocksOnGrade: Grade.ONE
            );
        }
    }

    public static Kayak OtherBad
    {
        get
        {
            return new Kayak(
                Id: 3,
                type: KayakType.OtherStick,
                friendlyName: "Super Mad",
                speed: 0.9f,
                turningAbility: 2.2f,
                prefabName: PlayboatPrefabName,
                boatColour: Color.yellow,
                description: "Small and agile, but at the cost of speed.",
                unlocksOnGrade: Grade.TWO
            );
        }
    }

    public static Kayak TwoBall
    {
        get
        {
            return new Kayak(
                Id: 4,
                type: KayakType.Two_Waka,
                friendlyName: "Kaituna Spin",
                speed: 1.2f,
                turningAbility: 1.5f,
                prefabName: CreekerPrefabName,
                boatColour: Color.cyan,
                description: "A medium-speed creeker. Likes straight lines.",
                unlocksOnGrade: Grade.THREE
            );
        }
    }

    public static Kayak ReallyBad
    {
        get
        {
            return new Kayak(
                Id: 5,
                type: KayakType.VeryMad,
                friendlyName: "Really Mad",
                speed: 0.8f,
                turningAbility: 2.5f,
                prefabName: PlayboatPrefabName,
                boatColour: Color.red,
                description: "The most nimble kayak available. A hummingbird of the river.",
                unlocksOnGrade: Grade.FOUR
            );
        }
    }

    public static Kayak ThreeBall
    {
        get
        {
            return new Kayak(
                Id: 6,
                type: KayakType.Three_waka,
                friendlyName: "Tangariro Swimmer",
                speed: 1.33f,
                turningAbility: 1.1f,
                prefabName: CreekerPrefabName,
                boatColour: Color.gray,
                description: "Fast.",
                unlocksOnGrade: Grade.FIVE
            );
        }
    }

    /// <summary>
    /// Null on either side gives false, even when both are null.
    /// </summary>
    public static bool equals(Kayak k1, Kayak k2)
    {
        if (k1 == null || k2 == null)
            return false;

        if (k1.KayakType != k2.KayakType)
            return false;

        if (k1.BoatColour != k2.BoatColour)
            return false;

        return true;
    }

    static readonly string _kayakInUseSaveKey = "YakInUse";

    private static Kayak _kayakInUse
    {
        get {
            // The first read writes id 1, so a fresh save holds SuperBad from then on.
            if (!PlayerPrefs.HasKey(_kayakInUseSaveKey))
                PlayerPrefs.SetInt(_kayakInUseSaveKey, 1);
            var saveId = PlayerPrefs.GetInt(_kayakInUseSaveKey);
            // Ids 1 to 6 map in the same order as the Id values, and any other stored id falls
            // back to SuperBad.
            switch (saveId)
            {
                case 1:
                    return SuperBad;
                case 2:
                    return OneBall;
                case 3:
                    return OtherBad;
                case 4:
                    return TwoBall;
                case 5:
                    return ReallyBad;
                case 6:
                    return ThreeBall;
                default:
                    return SuperBad;
            }
        }
        // Only the Id is saved, and a null value throws here.
        set { PlayerPrefs.SetInt(_kayakInUseSaveKey, value.Id); }
    }

    /// <summary>
    /// Gets/sets the kayak that is actually being used in this game.
    /// </summary>
    public static Kayak KayakInUse
    {
        get
        {
            // Each read goes through the PlayerPrefs-backed property and so returns a newly built
            // Kayak.
            if (_kayakInUse == null)
                _kayakInUse = SuperBad;
            return _kayakInUse;
        }
        set
        {
            // Assigning persists the kayak's Id to PlayerPrefs through _kayakInUse.
            _kayakInUse = value;
        }
    }

    public string ToString()
    {
        // For example, OneBall gives "Speed: 1.1", then "Turning: 1.7", then its description,
        // separated by blank lines.
        return "Speed: " + Speed + "\n\nTurning: " + Agility + "\n\n" + Description;
    }
}
