/*
 * Keeps a chain of river blocks ahead of the CameraLeader object and removes blocks far behind it.
 * Start checks for exactly one seed block, sets up the direction, boulder and size generators and
 * adds one block; a coroutine then adds seven fixed straight blocks and loops, adding blocks while
 * fewer than ten follow the player's block and fewer than thirteen exist, then pruning and waiting
 * half a second. Each block comes from a source chosen by RunMode and is joined to the tail held
 * in currentRiverEndGo.
 */
using System.Collections;
using UnityEngine;

public class RiverBuilder : MonoBehaviour
{
    /// <summary>
    /// When set, only the next block built gets a NewLevelCollider; addNewLevelCollider clears it
    /// again, and Start resets it to false.
    /// </summary>
    public bool CreateLevelChangeCollider { get; set; }

    // 5 blocks are never being killed -- this way, we always have something to fall back to (: (: (:
    private const int blocksAbove = 5;

    // this is to ensure we don't make too many :(
    private const int maxBlocks = 13;

    /// <summary>
    /// Tail of the chain: every new block is connected to this one and then replaces it; it starts
    /// as the seed block found in Start.
    /// </summary>
    private TagRiverBlock currentRiverEndGo;
    /// <summary>
    /// Non-generic enumerator from RiverPath, so Current is cast to RiverDirection after each
    /// MoveNext.
    /// </summary>
    private IEnumerator riverDirection;
    private RiverBoulders riverBoulders;
    private RiverSize riverSize;

    /// <summary>
    /// Starts true and turns false for good once a finish-line block is made, so that block and
    /// every later one get no random features.
    /// </summary>
    private bool creatingBlockBeforeFinishLine;

    /// <summary>
    /// Counts every block built through makeRiver(block), the Start block and lead-in blocks
    /// included. Race modes compare it before the increment, so a target of 120 puts the finish
    /// line on the 121st block built.
    /// </summary>
    private int blocksCreated;

    private void Start()
    {
        // Any count of RiverBlock-tagged objects other than one stops the builder here, since the
        // chain grows from a single starting block.
        if (GameObject.FindGameObjectsWithTag("RiverBlock").Length != 1)
        {
            throw new UnityException("This wasn't the setup I was envisaging.\n" +
                                     "Expected 1 river block. \nReceived: " + GameObject.FindGameObjectsWithTag("RiverBlock").Length + " river blocks");
        }

        creatingBlockBeforeFinishLine = true;
        CreateLevelChangeCollider = false;

        currentRiverEndGo = FindObjectOfType<TagRiverBlock>();
        riverDirection = RiverPath.getPathElements();
        riverBoulders = RiverBoulders.getInstance();
        riverSize = RiverSize.getInstance();

        makeRiver();

        StartCoroutine(buildRiverCoroutine());

    }

    private void instantiateRiverBlock()
    {
        Instantiate((GameObject) Resources.Load("Prefabs/Water/RiverBlock1"));
    }

    private IEnumerator buildRiverCoroutine()
    {
        //make first few back (with shoot the rapid hint)
        makeRiver(new RiverBlockProperties(RiverDirection.STRAIGHT, false).With(FeatureLocation.Create(Feature.SMALL_RAPID, 1, 5)));
        // The lead-in blocks are built in one frame and bypass RunMode, RiverSize and the boulder
        // generator, but still count towards blocksCreated.
        makeRiver(new RiverBlockProperties(RiverDirection.STRAIGHT, false).With(FeatureLocation.Create(Feature.RIVER_FAST, 1, 5)).With(FeatureLocation.Create(Feature.RIVER_FAST, 9, 5)));
        makeRiver(new RiverBlockProperties(RiverDirection.STRAIGHT, false));
        makeRiver(new RiverBlockProperties(RiverDirection.STRAIGHT, false));
        makeRiver(new RiverBlockProperties(RiverDirection.STRAIGHT, false));
        makeRiver(new RiverBlockProperties(RiverDirection.STRAIGHT, false));
        makeRiver(new RiverBlockProperties(RiverDirection.STRAIGHT, false));

        while (true)
        {
            // Yields after each block, so at most one block is added per frame until
            // newRiverNeeded says the chain is long enough.
            while (newRiverNeeded())
            {
                makeRiver();
                yield return true;
            }
            TagRiverBlock riverBlock = getPlayerCurrentRiverBlock();
            destroyRiverParentsNAndAbove(riverBlock, blocksAbove);

            yield return new WaitForSeconds(0.5f);
        }

    }

    private void makeRiver()
    {
        switch (Level.getInstance().RunMode)
        {
            case RunMode.FREE_MODE:
                makeDynamicallyGeneratedRiver();
                break;
            case RunMode.SCRIPTED:
                makeScriptedRiver();
                break;
            case RunMode.RACE_SMALL:
                makeSmallRaceRiver();
                break;
            case RunMode.DISTANCE_OVER_TIME_RACE:
                makeBigRaceRiver();
                break;
            default:
                throw new UnityException("Was not expecting this");
        }
    }

    private void makeSmallRaceRiver()
    {
        // With no level map loaded, map 5 of LevelMaps.l3 is installed through
        // overrideTestMapsForTesting before BlocksInLevel is read.
        if (Level.LevelMap == null)
        {
            SelectLevelScreen.overrideTestMapsForTesting(LevelMaps.l3, LevelMaps.l3.getLevelMapFor(5));
        }

        int targetBlocks = Level.LevelMap.BlocksInLevel;

        bool finishLine = false;
        // Equality rather than greater-or-equal: blocksCreated only grows, so at most one block
        // gets the finish line, e.g. BlocksInLevel 30 makes the 31st block built the finish.
        if (blocksCreated == targetBlocks)
        {
            finishLine = true;
        }

        makeDynamicallyGeneratedRiver(finishLine);
    }

    private void makeBigRaceRiver()
    {
        int targetBlocks = 120;

        bool finishLine = false;
        if (blocksCreated == targetBlocks)
        {
            finishLine = true;
        }

        makeDynamicallyGeneratedRiver(finishLine);
    }

    /// <summary>
    /// Builds one block from prepared properties; it is connected to the tail first so features,
    /// skin and colliders land on a block already in its final position and rotation.
    /// </summary>
    private void makeRiver(RiverBlockProperties block)
    {
        blocksCreated++;
        currentRiverEndGo = RiverConnector.createRiverComponent(currentRiverEndGo, block.direction, block.size);

        // GetComponentInParent checks the object itself first, so this is the new block's own
        // transform.
        Transform parent = currentRiverEndGo.GetComponentInParent<TagRiverBlock>().transform;
        createWhiteWaterFeatures(parent, block);

        loadRiverSkin(currentRiverEndGo, Level.getInstance().locationTheme, block.size);

        if (CreateLevelChangeCollider)
        {
            addNewLevelCollider(parent);
        }

        if (block.finishLine)
        {
            addLevelEndCollider(currentRiverEndGo.GetComponentInParent<TagRiverBlock>().transform);
        }

        if (block.InGameMessage != null)
        {
            InGameMessageManager.getInstance().addMessage(block.InGameMessage);
        }
    }

    /// <summary>
    /// Each call advances the direction, size and boulder sequences by one step; boulders are added
    /// after the random features.
    /// </summary>
    private void makeDynamicallyGeneratedRiver(bool finishLine = false)
    {
        Level level = Level.getInstance();

        riverDirection.MoveNext();
        RiverDirection dir = (RiverDirection)riverDirection.Current;

        // The finish-line block itself already gets no random features, because the flag is
        // cleared before it is passed on below.
        if (finishLine)
        {
            creatingBlockBeforeFinishLine = false;
        }

        RiverBlockProperties config = createRandomRiverBlockProperties(dir, level.levelConfiguration, finishLine, creatingBlockBeforeFinishLine);
        config = riverBoulders.addAttribute(config);

        makeRiver(config);
        
    }

    private void makeScriptedRiver()
    {
        RiverScript script = Level.LevelMap.RiverScript;

        RiverBlockProperties config = script.nextRiverBlock();

        // When the script has no more blocks nothing is built and blocksCreated stays the same;
        // the coroutine keeps calling here once a frame while newRiverNeeded stays true.
        if (config == null)
        {
            return;
        }

        makeRiver(config);
    }

    /// <summary>
    /// Places the collider 3.5 units below the block's origin in its local space, turned to match
    /// the block, then clears the request flag so it is added only once.
    /// </summary>
    private void addNewLevelCollider(Transform attachTo)
    {
        NewLevelCollider levelChangeCollider = NewLevelCollider.instantiate();
        levelChangeCollider.transform.SetParent(attachTo);
        levelChangeCollider.transform.localPosition = new Vector3(0, -3.5f, 0);
        levelChangeCollider.transform.eulerAngles = attachTo.eulerAngles;

        CreateLevelChangeCollider = false;
    }

    private void addLevelEndCollider(Transform attachTo)
    {
        EndLevelCollider endLevelCollider = EndLevelCollider.instantiate();
        endLevelCollider.transform.SetParent(attachTo);
        endLevelCollider.transform.localPosition = new Vector3(0, -3.5f, 0);
        endLevelCollider.transform.eulerAngles = attachTo.eulerAngles;
    }

    /// <summary>
    /// Returns null when no CameraLeader exists; otherwise RiverHelper finds the block under it or,
    /// failing that, the nearest block.
    /// </summary>
    public TagRiverBlock getPlayerCurrentRiverBlock()
    {
        if (FindObjectOfType<CameraLeader>() != null)
        {
            return RiverHelper.getRiverBlockUnder(FindObjectOfType<CameraLeader>().transform);
        }

        return null;
    }

    /// <summary>
    /// The cap is checked first, so even an unknown player block cannot grow the scene past 13
    /// blocks; otherwise a block is needed until ten blocks follow the player's block.
    /// </summary>
    private bool newRiverNeeded()
    {
        if (FindObjectsOfType<TagRiverBlock>().Length >= maxBlocks)
        {
            return false;
        }

        TagRiverBlock riverBlock = getPlayerCurrentRiverBlock();

        if (riverBlock == null)
        {
            Debug.LogWarning("RiverBlock could not be identified :/");
            return true;
        }

        return !hasRiverBlockNChildren(riverBlock, 10);
    }

    private bool hasRiverBlockNChildren(TagRiverBlock riverBlock, int targetChildren)
    {
        // The zero check comes first, so in A→B a target of 1 reaches B with 0 and is true, while
        // a chain that ends early reaches null or a missing connector and is false.
        if (targetChildren <= 0)
            return true;

        if (riverBlock == null)
            return false;

        RiverConnectorBottom riverBlockBottom = riverBlock.GetComponentInChildren<RiverConnectorBottom>();
        if (riverBlockBottom == null)
            return false;

        return hasRiverBlockNChildren(riverBlockBottom.connectedTo, targetChildren - 1);
    }

    /*Destryoy n number of river parents along with the target father*/
    private  void destroyRiverParentsNAndAbove(TagRiverBlock riverBlock, int targetParents)
    {
        // Recurses up through top connectors, one less per step, and destroys a block on the way
        // back only when its count is below zero. With player block H and 5: H5, G4, F3, E2, D1,
        // C0, B-1, A-2, so A then B go while C to H stay. If the chain ends while the count is
        // still positive nothing is destroyed; a block without a top connector throws.
        TagRiverBlock parentBlock = null;
        if (riverBlock == null)
        {
            return;
        }

        if (riverBlock.GetComponentInChildren<RiverConnectorTop>() == null)
        {
            throw new UnityException("Bummer...");
        }

        parentBlock = riverBlock.GetComponentInChildren<RiverConnectorTop>().connectedTo;
        if (targetParents > 0 && parentBlock == null)
        {
            return;
        }

        if (parentBlock != null)
        {
            destroyRiverParentsNAndAbove(parentBlock, targetParents - 1);
        }

        if (targetParents < 0)
        {
            Destroy(riverBlock.gameObject);
        }
    }

    /// <summary>
    /// Scale is applied before SetParent, which keeps world scale by default, so the skin ends up
    /// size times its prefab scale in the world rather than compounding with the block's own
    /// scaling; it is then centred on the block and turned like it.
    /// </summary>
    private void loadRiverSkin(TagRiverBlock forBlock, LocationTheme theme, float size)
    {
        GameObject skin = Instantiate((GameObject)Resources.Load(theme.themeName));

        skin.transform.localScale = new Vector3(skin.transform.localScale.x*size, skin.transform.localScale.y*size, skin.transform.localScale.z*size);
        
        skin.transform.SetParent(forBlock.transform);
        skin.transform.localPosition = Vector2.zero;
        skin.transform.rotation = forBlock.transform.rotation;
    }


    private RiverBlockProperties createRandomFeaturesOn(RiverBlockProperties riverBlock, FeatureProbabilityDensity featureInformation, float riverBlockWidth)
    {
        // Shifts the x range with block width: 0.9 gives 0.8 so x runs 1.8 to 8.2, 1.0 gives 1 to
        // 9, and 1.2 gives -1.6 so x runs -0.6 to 10.6.
        float allowableChangeInPosition = (1 - riverBlockWidth)*8;

        // Adds up to density features, stopping after each when shallIDoSomething(1/density) is
        // true; density 0 adds none. The integer Random.Range excludes its max, so y is 0 to 9.
        for (int i = 0; i < featureInformation.density; i++)
        {
            riverBlock.With(new FeatureLocation(featureInformation.feature, UnityEngine.Random.Range(1 + allowableChangeInPosition, 9 - allowableChangeInPosition), UnityEngine.Random.Range(0, 10)));
            if (RandomHelper.shallIDoSomething(1f/featureInformation.density))
                break;
        }
        return riverBlock;
    }
    private RiverBlockProperties createRandomRiverBlockProperties(RiverDirection dir, LevelConfiguration level, bool finishLine, bool blockBeforeFinishLine)
    {
        RiverBlockProperties riverBlock = new RiverBlockProperties(dir, finishLine);

        riverBlock = RiverSize.getInstance().addAttribute(riverBlock);

        float width = riverBlock.size;

        if (blockBeforeFinishLine)
        {
            foreach (Feature feature in FeatureList.allFeatures())
            {
                FeatureProbabilityDensity featureInformation = level.getFeature(feature);

                // A feature the level has no entry for, or whose probability roll fails, is
                // skipped for this block.
                if (featureInformation == null || !RandomHelper.shallIDoSomething(featureInformation.probability))
                {
                    continue;
                }

                riverBlock = createRandomFeaturesOn(riverBlock, featureInformation, width);
            }
        }

        return riverBlock;
    }

    private static void createWhiteWaterFeatures(Transform on, RiverBlockProperties configuration)
    {
        foreach (FeatureLocation featureLocation in configuration.features)
        {
            createFeature(featureLocation.feature, on, featureLocation.xLocation, featureLocation.yLocation);
        }
    }

    private static void transformFeature(Transform onRiverBlockTransform, GameObject objectBeingPlaced,
        float? x = null, float? y = null)
    {
        // Rotation and x, y are matched to the block before parenting; the final localPosition is
        // a Vector2, so local z ends up 0.
        objectBeingPlaced.transform.eulerAngles = onRiverBlockTransform.eulerAngles;
        objectBeingPlaced.transform.position =
            new Vector3(onRiverBlockTransform.transform.position.x,
                onRiverBlockTransform.transform.position.y, objectBeingPlaced.transform.position.z);
        objectBeingPlaced.transform.SetParent(onRiverBlockTransform);

        Vector3 centerPosition =
            onRiverBlockTransform
                .gameObject.GetComponentInChildren<TagRiverBlockConnectorCenter>().transform
                .localPosition;

        const float originalOffset = -0.244f;

        float xLocation;
        float yLocation;

        const float xMin = -4;
        const float xMax = 2;

        const float yMin = -1;
        const float yMax = 1;

        // A null coordinate picks a random spot in [-4, 2] or [-1, 1]; otherwise the piece index
        // is mapped linearly onto that range.
        xLocation = x == null ? Random.Range(xMin, xMax) : calculatePositionBasedOnRelatives(xMin, xMax, Constants.numberOfXPiecesHardCodedRiversAreSplitInTo, (float) x);
        yLocation = y == null ? Random.Range(yMin, yMax) : calculatePositionBasedOnRelatives(yMin, yMax, Constants.numberOfYPiecesHardCodedRiversAreSplitInTo, (float) y);

        // x gets the fixed offset while y is shifted to the centre connector's local height.
        xLocation += originalOffset;
        yLocation += centerPosition.y;

        objectBeingPlaced.transform.localPosition = new Vector2(xLocation, yLocation);
    }

    /// <summary>
    /// Maps piece 0 to min and piece piecesPossible to max; fullWidth equals max - min because
    /// every min passed here is negative. E.g. min -4, max 2, 6 pieces: pieces are 1 wide and piece
    /// 3 lands at -1.
    /// </summary>
    private static float calculatePositionBasedOnRelatives(float min, float max, int piecesPossible, float piece)
    {
        float fullWidth = Mathf.Abs(min) + max;
        float singlePieceWidth = (fullWidth/piecesPossible);

        float position = (singlePieceWidth*piece) - Mathf.Abs(min);

        return position;
    }

    private static void transformRandomRiverBankFeature(Transform onRiverBlockTransform,
        GameObject objectBeingPlaced)
    {
        objectBeingPlaced.transform.eulerAngles = onRiverBlockTransform.eulerAngles;
        objectBeingPlaced.transform.position =
            new Vector3(onRiverBlockTransform.transform.position.x,
                onRiverBlockTransform.transform.position.y, objectBeingPlaced.transform.position.z);

        float deltaScale = Random.Range(0.8f, 1.9f);

        objectBeingPlaced.transform.localScale = new Vector3(objectBeingPlaced.transform.localScale.x*deltaScale,
            objectBeingPlaced.transform.localScale.y*deltaScale, objectBeingPlaced.transform.localScale.z*deltaScale);

        objectBeingPlaced.transform.SetParent(onRiverBlockTransform);
        // Left bank at -9 to -7 unless shallIDoSomething(0.5f) picks the right bank at 4 to 6; the
        // integer Random.Range(-1, 1) for y yields only -1 or 0.
        float xLocation = Random.Range(-9f, -7f);

        if (RandomHelper.shallIDoSomething(0.5f))
        {
            xLocation = Random.Range(4f, 6f);
        }

        objectBeingPlaced.transform.localPosition = new Vector3(xLocation, Random.Range(-1, 1));
    }

    private static void plantTrees(Transform onRiverBlockTransform)
    {
    }

    private static void createFeature(Feature feature, Transform on, float probability, int density)
    {
        // A failed probability roll places nothing; otherwise instantiateRandomWaterObject decides
        // how many copies to make.
        if (!RandomHelper.shallIDoSomething(probability))
        {
            return;
        }

        string fileName = getFileNameForFeature(feature);

        instantiateRandomWaterObject(on, fileName, 1, density);
    }

    private static void createFeature(Feature feature, Transform on, float atX, float atY)
    {
        string fileName = getFileNameForFeature(feature);

        instantiateWaterObject(on, fileName, atX, atY);
    }

    /// <summary>
    /// Maps each feature to a prefab name under Prefabs/Water/; a feature not listed throws.
    /// </summary>
    private static string getFileNameForFeature(Feature feature)
    {
        switch (feature)
        {
            case Feature.BOULDER: return "Boulder";
            case Feature.BOULDERS: return "Boulders";
            case Feature.DOWN_GATE: return "DownGate";
            case Feature.EDDY: return "Eddy";
            case Feature.LOG: return "Log";
            case Feature.FISH: return "Fish";
            case Feature.MASSIVE_RAPID: return "MassiveRapid";
            case Feature.MEDIUM_RAPID: return "MediumRapid";
            case Feature.SMALL_RAPID: return "SmallRapid";
            case Feature.STAR: return "Star";
            case Feature.CAR: return "car";
            case Feature.TANIWHA: return "Taniwha";
            case Feature.RIVER_FAST: return "RiverFast";
            case Feature.RIVER_MEDIUM_FAST: return "RiverMediumFast";
            case Feature.RIVER_MEDIUM_FAST_SMALL: return "RiverMediumFastSmall";
            case Feature.RIVER_WALL_RIGHT: return "RiverWallRight";
            case Feature.RIVER_WALL_LEFT: return "RiverWallLeft";

            default: throw new UnityException("Unable to determine correct file name for Feature: " + feature);
        }
    }

    private static void instantiateWaterObject(Transform onRiverBlockTransform, string objectName, float? atX = null,
        float? atY = null)
    {
        GameObject objectBeingPlaced = (GameObject)Instantiate(Resources.Load("Prefabs/Water/" + objectName));

        transformFeature(onRiverBlockTransform, objectBeingPlaced, atX, atY);
    }

    private static void instantiateRandomWaterObject(Transform onRiverBlockTransform, string objectName,
        int minOccurances, int maxOccurances)
    {
        // The upper bound is redrawn on every pass and excludes its max. With min 1 and max 3 each
        // check draws 1 or 2: the first copy is always made, a second only if that check draws 2.
        for (int i = minOccurances; i <= Random.Range(minOccurances, maxOccurances); i++)
        {
            instantiateWaterObject(onRiverBlockTransform, objectName);
        }
    }

    private static void instantiateBankObject(Transform onRiverBlockTransform, string objectName)
    {
        // Random.Range(0, 0) returns 0, so the loop body runs exactly once.
        for (int i = 0; i <= Random.Range(0, 0); i++)
        {
            GameObject objectBeingPlaced = (GameObject)Instantiate(Resources.Load("Prefabs/Water/" + objectName));
            transformRandomRiverBankFeature(onRiverBlockTransform, objectBeingPlaced);
        }
    }

    private static GameObject createWhiteWaterFeature(Transform riverBlockTransform, string assetName)
    {
        GameObject objectBeingPlaced = (GameObject)Instantiate(Resources.Load("Prefabs/Water/" + assetName));
        objectBeingPlaced.transform.eulerAngles = riverBlockTransform.eulerAngles;
        objectBeingPlaced.transform.position = riverBlockTransform.transform.position;
        objectBeingPlaced.transform.SetParent(riverBlockTransform);
        return objectBeingPlaced;
    }
}
