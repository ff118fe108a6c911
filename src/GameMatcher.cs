/*
 * Supplies Entitas matchers over GameEntity, one static property per component index named in
 * GameComponentsLookup, plus four factory methods that build all-of and any-of matchers from
 * indices or from other matchers. Each property builds a single-index all-of matcher on its first
 * read, labels it with the lookup's component-name table, keeps it in its own private static field
 * and returns that same instance on every later read. The properties share no state with each
 * other. Their only common input is GameComponentsLookup, which supplies both the index constants
 * and the name array. The returned matchers are the inputs that Entitas group and collector
 * queries take.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;

/// <summary>
/// Every member is static, so the class carries no instance state, and creating an instance would
/// give access to nothing.
/// </summary>
public sealed class GameMatcher {

    /// <summary>
    /// Cache for the AIActionType matcher. It stays null until the property below is first read,
    /// then holds the instance returned from then on. Each matcher property in this class has its
    /// own field like this, named _matcher plus the property name.
    /// </summary>
    static Entitas.IMatcher<GameEntity> _matcherAIActionType;

    /// <summary>
    /// Matches entities holding the component at GameComponentsLookup.AIActionType, whatever else
    /// they hold. The AI matcher below reads a different index, so an entity with only AIActionType
    /// does not match AI, and the reverse holds too.
    /// </summary>
    public static Entitas.IMatcher<GameEntity> AIActionType {
        get {
            // The null test makes construction run only on the first read. Every later read skips
            // straight to the return.
            if (_matcherAIActionType == null) {
                // Matcher<GameEntity>.AllOf is typed to return the IAllOfMatcher interface. The
                // cast to the concrete Matcher type is needed to reach the componentNames field on
                // the next line. If AllOf returned some other implementation, this cast would
                // throw InvalidCastException on first read.
                var matcher = (Entitas.Matcher<GameEntity>)Entitas.Matcher<GameEntity>.AllOf(GameComponentsLookup.AIActionType);
                // Attaching the lookup's name array lets the matcher's ToString show component
                // names instead of bare index numbers. Because this runs before the field is
                // assigned, the cached instance is already labelled when it is stored.
                matcher.componentNames = GameComponentsLookup.componentNames;
                // Storing only after the names are set means the cache holds a fully configured
                // matcher; the local variable exists for this ordering.
                _matcherAIActionType = matcher;
            }

            // Returns the cached reference, so repeated reads yield the same object, and code that
            // compares matchers by reference or keeps them as keys sees one identity per
            // component.
            return _matcherAIActionType;
        }
    }

    static Entitas.IMatcher<GameEntity> _matcherAI;

    /// <summary>
    /// Single-index matcher for GameComponentsLookup.AI. Only that index is tested, so entities
    /// that have AIConfigure or AITarget but lack AI are not matched.
    /// </summary>
    public static Entitas.IMatcher<GameEntity> AI {
        get {
            if (_matcherAI == null) {
                var matcher = (Entitas.Matcher<GameEntity>)Entitas.Matcher<GameEntity>.AllOf(GameComponentsLookup.AI);
                matcher.componentNames = GameComponentsLookup.componentNames;
                _matcherAI = matcher;
            }

            return _matcherAI;
        }
    }

    static Entitas.IMatcher<GameEntity> _matcherAIConfigure;

    /// <summary>
    /// Built and cached the same way as AIActionType: the first read creates and labels it, and
    /// later reads return _matcherAIConfigure unchanged.
    /// </summary>
    public static Entitas.IMatcher<GameEntity> AIConfigure {
        get {
            if (_matcherAIConfigure == null) {
                var matcher = (Entitas.Matcher<GameEntity>)Entitas.Matcher<GameEntity>.AllOf(GameComponentsLookup.AIConfigure);
                matcher.componentNames = GameComponentsLookup.componentNames;
                _matcherAIConfigure = matcher;
            }

            return _matcherAIConfigure;
        }
    }

    static Entitas.IMatcher<GameEntity> _matcherAITarget;

    /// <summary>
    /// Requires only the AITarget index. To demand AITarget together with AI, combine the two
    /// matchers through the AllOf(params IMatcher) overload at the end of this class.
    /// </summary>
    public static Entitas.IMatcher<GameEntity> AITarget {
        get {
            if (_matcherAITarget == null) {
                var matcher = (Entitas.Matcher<GameEntity>)Entitas.Matcher<GameEntity>.AllOf(GameComponentsLookup.AITarget);
                matcher.componentNames = GameComponentsLookup.componentNames;
                _matcherAITarget = matcher;
            }

            return _matcherAITarget;
        }
    }

    static Entitas.IMatcher<GameEntity> _matcheraixuliFireRandomTime;

    /// <summary>
    /// The lower-case start copies the GameComponentsLookup constant this getter reads. The backing
    /// field _matcheraixuliFireRandomTime follows the same spelling.
    /// </summary>
    public static Entitas.IMatcher<GameEntity> aixuliFireRandomTime {
        get {
            if (_matcheraixuliFireRandomTime == null) {
                var matcher = (Entitas.Matcher<GameEntity>)Entitas.Matcher<GameEntity>.AllOf(GameComponentsLookup.aixuliFireRandomTime);
                matcher.componentNames = GameComponentsLookup.componentNames;
                _matcheraixuliFireRandomTime = matcher;
            }

            return _matcheraixuliFireRandomTime;
        }
    }

    static Entitas.IMatcher<GameEntity> _matcherAttack;

    /// <summary>
    /// Matches on the Attack index alone. AttackRange and AttackSpeed are separate indices with
    /// separate cached matchers, so none of the three implies the others.
    /// </summary>
    public static Entitas.IMatcher<GameEntity> Attack {
        get {
            if (_matcherAttack == null) {
                var matcher = (Entitas.Matcher<GameEntity>)Entitas.Matcher<GameEntity>.AllOf(GameComponentsLookup.Attack);
                matcher.componentNames = GameComponentsLookup.componentNames;
                _matcherAttack = matcher;
            }

            return _matcherAttack;
        }
    }

    static Entitas.IMatcher<GameEntity> _matcherAttackRange;

    /// <summary>
    /// An entity qualifies whatever values sit inside its AttackRange component, because matchers
    /// test whether an index is present and never inspect field contents.
    /// </summary>
    public static Entitas.IMatcher<GameEntity> AttackRange {
        get {
            if (_matcherAttackRange == null) {
                var matcher = (Entitas.Matcher<GameEntity>)Entitas.Matcher<GameEntity>.AllOf(GameComponentsLookup.AttackRange);
                matcher.componentNames = GameComponentsLookup.componentNames;
                _matcherAttackRange = matcher;
            }

            return _matcherAttackRange;
        }
    }

    static Entitas.IMatcher<GameEntity> _matcherAttackSpeed;

    /// <summary>
    /// Presence test only: an entity whose AttackSpeed component holds any value matches.
    /// </summary>
    public static Entitas.IMatcher<GameEntity> AttackSpeed {
        get {
            if (_matcherAttackSpeed == null) {
                var matcher = (Entitas.Matcher<GameEntity>)Entitas.Matcher<GameEntity>.AllOf(GameComponentsLookup.AttackSpeed);
                matcher.componentNames = GameComponentsLookup.componentNames;
                _matcherAttackSpeed = matcher;
            }

            return _matcherAttackSpeed;
        }
    }

    static Entitas.IMatcher<GameEntity> _matcherAttenuationCoefficient;

    /// <summary>
    /// Cached in _matcherAttenuationCoefficient. The name array attached here is the whole lookup
    /// table, not a single name, because ToString picks each name by index from it.
    /// </summary>
    public static Entitas.IMatcher<GameEntity> AttenuationCoefficient {
        get {
            if (_matcherAttenuationCoefficient == null) {
                var matcher = (Entitas.Matcher<GameEntity>)Entitas.Matcher<GameEntity>.AllOf(GameComponentsLookup.AttenuationCoefficient);
                matcher.componentNames = GameComponentsLookup.componentNames;
                _matcherAttenuationCoefficient = matcher;
            }

            return _matcherAttenuationCoefficient;
        }
    }

    static Entitas.IMatcher<GameEntity> _matcherBagCountCD;

    /// <summary>
    /// Distinct from the BagCount matcher that follows. Each property tests its own lookup index,
    /// so holding BagCountCD says nothing about BagCount.
    /// </summary>
    public static Entitas.IMatcher<GameEntity> BagCountCD {
        get {
            if (_matcherBagCountCD == null) {
                var matcher = (Entitas.Matcher<GameEntity>)Entitas.Matcher<GameEntity>.AllOf(GameComponentsLookup.BagCountCD);
                matcher.componentNames = GameComponentsLookup.componentNames;
                _matcherBagCountCD = matcher;
            }

            return _matcherBagCountCD;
        }
    }

    static Entitas.IMatcher<GameEntity> _matcherBagCount;

    /// <summary>
    /// Matches entities that carry BagCount. CurrentBagCount further down is another index and
    /// needs its own matcher or a combined AllOf.
    /// </summary>
    public static Entitas.IMatcher<GameEntity> BagCount {
        get {
            if (_matcherBagCount == null) {
                var matcher = (Entitas.Matcher<GameEntity>)Entitas.Matcher<GameEntity>.AllOf(GameComponentsLookup.BagCount);
                matcher.componentNames = GameComponentsLookup.componentNames;
                _matcherBagCount = matcher;
            }

            return _matcherBagCount;
        }
    }

    static Entitas.IMatcher<GameEntity> _matcherBramblesPropSkill;

    /// <summary>
    /// Tests the BramblesPropSkill index, which differs from IsBramblesPropSkill below. A query for
    /// either must use the matcher whose index it means.
    /// </summary>
    public static Entitas.IMatcher<GameEntity> BramblesPropSkill {
        get {
            if (_matcherBramblesPropSkill == null) {
                var matcher = (Entitas.Matcher<GameEntity>)Entitas.Matcher<GameEntity>.AllOf(GameComponentsLookup.BramblesPropSkill);
                matcher.componentNames = GameComponentsLookup.componentNames;
                _matcherBramblesPropSkill = matcher;
            }

            return _matcherBramblesPropSkill;
        }
    }

    static Entitas.IMatcher<GameEntity> _matcherCamera;

    /// <summary>
    /// The first read allocates one Matcher object. Every later read is a field load and a null
    /// check, so reading this each frame allocates nothing.
    /// </summary>
    public static Entitas.IMatcher<GameEntity> Camera {
        get {
            if (_matcherCamera == null) {
                var matcher = (Entitas.Matcher<GameEntity>)Entitas.Matcher<GameEntity>.AllOf(GameComponentsLookup.Camera);
                matcher.componentNames = GameComponentsLookup.componentNames;
                _matcherCamera = matcher;
            }

            return _matcherCamera;
        }
    }

    static Entitas.IMatcher<GameEntity> _matcherCameraDistance;

    /// <summary>
    /// Matches on CameraDistance only. The Camera component is not required, so an entity holding
    /// CameraDistance alone still qualifies.
    /// </summary>
    public static Entitas.IMatcher<GameEntity> CameraDistance {
        get {
            if (_matcherCameraDistance == null) {
                var matcher = (Entitas.Matcher<GameEntity>)Entitas.Matcher<GameEntity>.AllOf(GameComponentsLookup.CameraDistance);
                matcher.componentNames = GameComponentsLookup.componentNames;
                _matcherCameraDistance = matcher;
            }

            return _matcherCameraDistance;
        }
    }

    static Entitas.IMatcher<GameEntity> _matcherCameraPositionChangeValue;

    /// <summary>
    /// Follows the same lazy pattern: a null field triggers AllOf on the lookup index, and the
    /// result is labelled, stored, then returned on every call.
    /// </summary>
    public static Entitas.IMatcher<GameEntity> CameraPositionChangeValue {
        get {
            if (_matcherCameraPositionChangeValue == null) {
                var matcher = (Entitas.Matcher<GameEntity>)Entitas.Matcher<GameEntity>.AllOf(GameComponentsLookup.CameraPositionChangeValue);
                matcher.componentNames = GameComponentsLookup.componentNames;
                _matcherCameraPositionChangeValue = matcher;
            }

            return _matcherCameraPositionChangeValue;
        }
    }

    static Entitas.IMatcher<GameEntity> _matcherCharacter;

    /// <summary>
    /// Matches entities with Character. CharacterMove is not implied and has its own matcher just
    /// below.
    /// </summary>
    public static Entitas.IMatcher<GameEntity> Character {
        get {
            if (_matcherCharacter == null) {
                var matcher = (Entitas.Matcher<GameEntity>)Entitas.Matcher<GameEntity>.AllOf(GameComponentsLookup.Character);
                matcher.componentNames = GameComponentsLookup.componentNames;
                _matcherCharacter = matcher;
            }

            return _matcherCharacter;
        }
    }

    static Entitas.IMatcher<GameEntity> _matcherCharacterMove;

    /// <summary>
    /// To select entities holding both Character and CharacterMove, pass GameMatcher.Character and
    /// GameMatcher.CharacterMove to AllOf(params IMatcher) rather than reading either property
    /// alone.
    /// </summary>
    public static Entitas.IMatcher<GameEntity> CharacterMove {
        get {
            if (_matcherCharacterMove == null) {
                var matcher = (Entitas.Matcher<GameEntity>)Entitas.Matcher<GameEntity>.AllOf(GameComponentsLookup.CharacterMove);
                matcher.componentNames = GameComponentsLookup.componentNames;
                _matcherCharacterMove = matcher;
            }

            return _matcherCharacterMove;
        }
    }

    static Entitas.IMatcher<GameEntity> _matcherChargeEffect;

    /// <summary>
    /// Presence-only test on the ChargeEffect index; what that component stores plays no part in
    /// whether an entity matches.
    /// </summary>
    public static Entitas.IMatcher<GameEntity> ChargeEffect {
        get {
            if (_matcherChargeEffect == null) {
                var matcher = (Entitas.Matcher<GameEntity>)Entitas.Matcher<GameEntity>.AllOf(GameComponentsLookup.ChargeEffect);
                matcher.componentNames = GameComponentsLookup.componentNames;
                _matcherChargeEffect = matcher;
            }

            return _matcherChargeEffect;
        }
    }

    static Entitas.IMatcher<GameEntity> _matcherCharging;

    /// <summary>
    /// Charging and ChargingSkill read two lookup indices. An entity matched by one of these
    /// matchers may or may not match the other.
    /// </summary>
    public static Entitas.IMatcher<GameEntity> Charging {
        get {
            if (_matcherCharging == null) {
                var matcher = (Entitas.Matcher<GameEntity>)Entitas.Matcher<GameEntity>.AllOf(GameComponentsLookup.Charging);
                matcher.componentNames = GameComponentsLookup.componentNames;
                _matcherCharging = matcher;
            }

            return _matcherCharging;
        }
    }

    static Entitas.IMatcher<GameEntity> _matcherChargingSkill;

    /// <summary>
    /// Returns _matcherChargingSkill after the first read. The object is shared by every caller, so
    /// changing its componentNames through a cast would alter it for all users.
    /// </summary>
    public static Entitas.IMatcher<GameEntity> ChargingSkill {
        get {
            if (_matcherChargingSkill == null) {
                var matcher = (Entitas.Matcher<GameEntity>)Entitas.Matcher<GameEntity>.AllOf(GameComponentsLookup.ChargingSkill);
                matcher.componentNames = GameComponentsLookup.componentNames;
                _matcherChargingSkill = matcher;
            }

            return _matcherChargingSkill;
        }
    }

    static Entitas.IMatcher<GameEntity> _matcherCollision;

    /// <summary>
    /// Matches entities holding Collision whatever other components they hold. An all-of matcher
    /// with one index puts no limit on extra components.
    /// </summary>
    public static Entitas.IMatcher<GameEntity> Collision {
        get {
            if (_matcherCollision == null) {
                var matcher = (Entitas.Matcher<GameEntity>)Entitas.Matcher<GameEntity>.AllOf(GameComponentsLookup.Collision);
                matcher.componentNames = GameComponentsLookup.componentNames;
                _matcherCollision = matcher;
            }

            return _matcherCollision;
        }
    }

    static Entitas.IMatcher<GameEntity> _matcherCreatHit;

    /// <summary>
    /// The property and its field repeat the lookup constant CreatHit exactly, spelling included,
    /// because the getter reads that constant by this name.
    /// </summary>
    public static Entitas.IMatcher<GameEntity> CreatHit {
        get {
            if (_matcherCreatHit == null) {
                var matcher = (Entitas.Matcher<GameEntity>)Entitas.Matcher<GameEntity>.AllOf(GameComponentsLookup.CreatHit);
                matcher.componentNames = GameComponentsLookup.componentNames;
                _matcherCreatHit = matcher;
            }

            return _matcherCreatHit;
        }
    }

    static Entitas.IMatcher<GameEntity> _matcherCrit;

    /// <summary>
    /// Matches the Crit index. DaoDanCrit further down is a separate index, so neither matcher
    /// picks up entities that carry only the other component.
    /// </summary>
    public static Entitas.IMatcher<GameEntity> Crit {
        get {
            if (_matcherCrit == null) {
                var matcher = (Entitas.Matcher<GameEntity>)Entitas.Matcher<GameEntity>.AllOf(GameComponentsLookup.Crit);
                matcher.componentNames = GameComponentsLookup.componentNames;
                _matcherCrit = matcher;
            }

            return _matcherCrit;
        }
    }

    static Entitas.IMatcher<GameEntity> _matcherCurrentBagCount;

    /// <summary>
    /// Tests for CurrentBagCount alone. Combining it with BagCount through AllOf gives the entities
    /// that carry both.
    /// </summary>
    public static Entitas.IMatcher<GameEntity> CurrentBagCount {
        get {
            if (_matcherCurrentBagCount == null) {
                var matcher = (Entitas.Matcher<GameEntity>)Entitas.Matcher<GameEntity>.AllOf(GameComponentsLookup.CurrentBagCount);
                matcher.componentNames = GameComponentsLookup.componentNames;
                _matcherCurrentBagCount = matcher;
            }

            return _matcherCurrentBagCount;
        }
    }

    static Entitas.IMatcher<GameEntity> _matcherCurrentExp;

    /// <summary>
    /// Cached like the rest. Exp, PropExp and PropMExp are other indices with their own matchers,
    /// and none is implied by this one.
    /// </summary>
    public static Entitas.IMatcher<GameEntity> CurrentExp {
        get {
            if (_matcherCurrentExp == null) {
                var matcher = (Entitas.Matcher<GameEntity>)Entitas.Matcher<GameEntity>.AllOf(GameComponentsLookup.CurrentExp);
                matcher.componentNames = GameComponentsLookup.componentNames;
                _matcherCurrentExp = matcher;
            }

            return _matcherCurrentExp;
        }
    }

    static Entitas.IMatcher<GameEntity> _matcherCurrentHealth;

    /// <summary>
    /// Entities that have CurrentHealth but no Health component still match here, because only this
    /// index is required.
    /// </summary>
    public static Entitas.IMatcher<GameEntity> CurrentHealth {
        get {
            if (_matcherCurrentHealth == null) {
                var matcher = (Entitas.Matcher<GameEntity>)Entitas.Matcher<GameEntity>.AllOf(GameComponentsLookup.CurrentHealth);
                matcher.componentNames = GameComponentsLookup.componentNames;
                _matcherCurrentHealth = matcher;
            }

            return _matcherCurrentHealth;
        }
    }

    static Entitas.IMatcher<GameEntity> _matcherCurrentHealthToFull;

    /// <summary>
    /// Matches the CurrentHealthToFull index only. Despite the shared prefix, it is separate from
    /// the CurrentHealth matcher above, because each reads its own constant.
    /// </summary>
    public static Entitas.IMatcher<GameEntity> CurrentHealthToFull {
        get {
            if (_matcherCurrentHealthToFull == null) {
                var matcher = (Entitas.Matcher<GameEntity>)Entitas.Matcher<GameEntity>.AllOf(GameComponentsLookup.CurrentHealthToFull);
                matcher.componentNames = GameComponentsLookup.componentNames;
                _matcherCurrentHealthToFull = matcher;
            }

            return _matcherCurrentHealthToFull;
        }
    }

    static Entitas.IMatcher<GameEntity> _matcherCurrentSpeed;

    /// <summary>
    /// Presence of CurrentSpeed is the sole condition. MoveSpeed and ExtraSpeed below need separate
    /// matchers.
    /// </summary>
    public static Entitas.IMatcher<GameEntity> CurrentSpeed {
        get {
            if (_matcherCurrentSpeed == null) {
                var matcher = (Entitas.Matcher<GameEntity>)Entitas.Matcher<GameEntity>.AllOf(GameComponentsLookup.CurrentSpeed);
                matcher.componentNames = GameComponentsLookup.componentNames;
                _matcherCurrentSpeed = matcher;
            }

            return _matcherCurrentSpeed;
        }
    }

    static Entitas.IMatcher<GameEntity> _matcherDamDown;

    /// <summary>
    /// Built on first read from GameComponentsLookup.DamDown and reused afterwards through
    /// _matcherDamDown.
    /// </summary>
    public static Entitas.IMatcher<GameEntity> DamDown {
        get {
            if (_matcherDamDown == null) {
                var matcher = (Entitas.Matcher<GameEntity>)Entitas.Matcher<GameEntity>.AllOf(GameComponentsLookup.DamDown);
                matcher.componentNames = GameComponentsLookup.componentNames;
                _matcherDamDown = matcher;
            }

            return _matcherDamDown;
        }
    }

    static Entitas.IMatcher<GameEntity> _matcherDaoDan_AttackRangeComponet;

    /// <summary>
    /// The property and field names copy the lookup constant DaoDan_AttackRangeComponet character
    /// for character, underscore and spelling included. This matcher is independent of the
    /// AttackRange matcher.
    /// </summary>
    public static Entitas.IMatcher<GameEntity> DaoDan_AttackRangeComponet {
        get {
            if (_matcherDaoDan_AttackRangeComponet == null) {
                var matcher = (Entitas.Matcher<GameEntity>)Entitas.Matcher<GameEntity>.AllOf(GameComponentsLookup.DaoDan_AttackRangeComponet);
                matcher.componentNames = GameComponentsLookup.componentNames;
                _matcherDaoDan_AttackRangeComponet = matcher;
            }

            return _matcherDaoDan_AttackRangeComponet;
        }
    }

    static Entitas.IMatcher<GameEntity> _matcherDaoDanAttack;

    /// <summary>
    /// Matches entities with DaoDanAttack. Attack above is a different index, so an entity holding
    /// only Attack does not match here.
    /// </summary>
    public static Entitas.IMatcher<GameEntity> DaoDanAttack {
        get {
            if (_matcherDaoDanAttack == null) {
                var matcher = (Entitas.Matcher<GameEntity>)Entitas.Matcher<GameEntity>.AllOf(GameComponentsLookup.DaoDanAttack);
                matcher.componentNames = GameComponentsLookup.componentNames;
                _matcherDaoDanAttack = matcher;
            }

            return _matcherDaoDanAttack;
        }
    }

    static Entitas.IMatcher<GameEntity> _matcherDaoDanCrit;

    /// <summary>
    /// Single-index matcher over DaoDanCrit, labelled with the shared name table so that it prints
    /// by name rather than by number.
    /// </summary>
    public static Entitas.IMatcher<GameEntity> DaoDanCrit {
        get {
            if (_matcherDaoDanCrit == null) {
                var matcher = (Entitas.Matcher<GameEntity>)Entitas.Matcher<GameEntity>.AllOf(GameComponentsLookup.DaoDanCrit);
                matcher.componentNames = GameComponentsLookup.componentNames;
                _matcherDaoDanCrit = matcher;
            }

            return _matcherDaoDanCrit;
        }
    }

    static Entitas.IMatcher<GameEntity> _matcherDestroy;

    /// <summary>
    /// Matches any entity that has the Destroy component. The matcher itself removes nothing; it
    /// only describes which entities qualify.
    /// </summary>
    public static Entitas.IMatcher<GameEntity> Destroy {
        get {
            if (_matcherDestroy == null) {
                var matcher = (Entitas.Matcher<GameEntity>)Entitas.Matcher<GameEntity>.AllOf(GameComponentsLookup.Destroy);
                matcher.componentNames = GameComponentsLookup.componentNames;
                _matcherDestroy = matcher;
            }

            return _matcherDestroy;
        }
    }

    static Entitas.IMatcher<GameEntity> _matcherElastic;

    /// <summary>
    /// Elastic and HitElastic read separate indices, so this matcher does not match entities that
    /// hold only HitElastic.
    /// </summary>
    public static Entitas.IMatcher<GameEntity> Elastic {
        get {
            if (_matcherElastic == null) {
                var matcher = (Entitas.Matcher<GameEntity>)Entitas.Matcher<GameEntity>.AllOf(GameComponentsLookup.Elastic);
                matcher.componentNames = GameComponentsLookup.componentNames;
                _matcherElastic = matcher;
            }

            return _matcherElastic;
        }
    }

    static Entitas.IMatcher<GameEntity> _matcherExp;

    /// <summary>
    /// Returns the cached Exp matcher. Once the first call has run, the getter does nothing beyond
    /// the null check.
    /// </summary>
    public static Entitas.IMatcher<GameEntity> Exp {
        get {
            if (_matcherExp == null) {
                var matcher = (Entitas.Matcher<GameEntity>)Entitas.Matcher<GameEntity>.AllOf(GameComponentsLookup.Exp);
                matcher.componentNames = GameComponentsLookup.componentNames;
                _matcherExp = matcher;
            }

            return _matcherExp;
        }
    }

    static Entitas.IMatcher<GameEntity> _matcherExtraSpeed;

    /// <summary>
    /// Presence test for ExtraSpeed. CurrentSpeed and MoveSpeed need their own matchers, or an
    /// AnyOf over them.
    /// </summary>
    public static Entitas.IMatcher<GameEntity> ExtraSpeed {
        get {
            if (_matcherExtraSpeed == null) {
                var matcher = (Entitas.Matcher<GameEntity>)Entitas.Matcher<GameEntity>.AllOf(GameComponentsLookup.ExtraSpeed);
                matcher.componentNames = GameComponentsLookup.componentNames;
                _matcherExtraSpeed = matcher;
            }

            return _matcherExtraSpeed;
        }
    }

    static Entitas.IMatcher<GameEntity> _matcherFire;

    /// <summary>
    /// Matches only the Fire index. The four Fire-prefixed matchers that follow each read their own
    /// index and are not implied by this one.
    /// </summary>
    public static Entitas.IMatcher<GameEntity> Fire {
        get {
            if (_matcherFire == null) {
                var matcher = (Entitas.Matcher<GameEntity>)Entitas.Matcher<GameEntity>.AllOf(GameComponentsLookup.Fire);
                matcher.componentNames = GameComponentsLookup.componentNames;
                _matcherFire = matcher;
            }

            return _matcherFire;
        }
    }

    static Entitas.IMatcher<GameEntity> _matcherFireEffect;

    /// <summary>
    /// An entity qualifies once FireEffect is present. Whether Fire is also present does not affect
    /// this matcher.
    /// </summary>
    public static Entitas.IMatcher<GameEntity> FireEffect {
        get {
            if (_matcherFireEffect == null) {
                var matcher = (Entitas.Matcher<GameEntity>)Entitas.Matcher<GameEntity>.AllOf(GameComponentsLookup.FireEffect);
                matcher.componentNames = GameComponentsLookup.componentNames;
                _matcherFireEffect = matcher;
            }

            return _matcherFireEffect;
        }
    }

    static Entitas.IMatcher<GameEntity> _matcherFirePutDown;

    /// <summary>
    /// Built on first access from GameComponentsLookup.FirePutDown and kept in _matcherFirePutDown
    /// for every later access.
    /// </summary>
    public static Entitas.IMatcher<GameEntity> FirePutDown {
        get {
            if (_matcherFirePutDown == null) {
                var matcher = (Entitas.Matcher<GameEntity>)Entitas.Matcher<GameEntity>.AllOf(GameComponentsLookup.FirePutDown);
                matcher.componentNames = GameComponentsLookup.componentNames;
                _matcherFirePutDown = matcher;
            }

            return _matcherFirePutDown;
        }
    }

    static Entitas.IMatcher<GameEntity> _matcherFireSpeed;

    /// <summary>
    /// Tests for the presence of FireSpeed; any value it holds counts the same.
    /// </summary>
    public static Entitas.IMatcher<GameEntity> FireSpeed {
        get {
            if (_matcherFireSpeed == null) {
                var matcher = (Entitas.Matcher<GameEntity>)Entitas.Matcher<GameEntity>.AllOf(GameComponentsLookup.FireSpeed);
                matcher.componentNames = GameComponentsLookup.componentNames;
                _matcherFireSpeed = matcher;
            }

            return _matcherFireSpeed;
        }
    }

    static Entitas.IMatcher<GameEntity> _matcherFireTime;

    /// <summary>
    /// Matches entities holding FireTime. To require FireTime and Fire together, merge both
    /// matchers through AllOf(params IMatcher).
    /// </summary>
    public static Entitas.IMatcher<GameEntity> FireTime {
        get {
            if (_matcherFireTime == null) {
                var matcher = (Entitas.Matcher<GameEntity>)Entitas.Matcher<GameEntity>.AllOf(GameComponentsLookup.FireTime);
                matcher.componentNames = GameComponentsLookup.componentNames;
                _matcherFireTime = matcher;
            }

            return _matcherFireTime;
        }
    }

    static Entitas.IMatcher<GameEntity> _matcherForceShootSkill;

    /// <summary>
    /// Single-index matcher over ForceShootSkill, cached after its first creation like every
    /// property in this class.
    /// </summary>
    public static Entitas.IMatcher<GameEntity> ForceShootSkill {
        get {
            if (_matcherForceShootSkill == null) {
                var matcher = (Entitas.Matcher<GameEntity>)Entitas.Matcher<GameEntity>.AllOf(GameComponentsLookup.ForceShootSkill);
                matcher.componentNames = GameComponentsLookup.componentNames;
                _matcherForceShootSkill = matcher;
            }

            return _matcherForceShootSkill;
        }
    }

    static Entitas.IMatcher<GameEntity> _matcherGameObject;

    /// <summary>
    /// Reads the GameObject lookup constant. The matcher tests only for the component at that index
    /// and nothing about its contents.
    /// </summary>
    public static Entitas.IMatcher<GameEntity> GameObject {
        get {
            if (_matcherGameObject == null) {
                var matcher = (Entitas.Matcher<GameEntity>)Entitas.Matcher<GameEntity>.AllOf(GameComponentsLookup.GameObject);
                matcher.componentNames = GameComponentsLookup.componentNames;
                _matcherGameObject = matcher;
            }

            return _matcherGameObject;
        }
    }

    static Entitas.IMatcher<GameEntity> _matcherGameOver;

    /// <summary>
    /// Matches every entity that carries GameOver. If several entities carry it, a group built on
    /// this matcher contains all of them.
    /// </summary>
    public static Entitas.IMatcher<GameEntity> GameOver {
        get {
            if (_matcherGameOver == null) {
                var matcher = (Entitas.Matcher<GameEntity>)Entitas.Matcher<GameEntity>.AllOf(GameComponentsLookup.GameOver);
                matcher.componentNames = GameComponentsLookup.componentNames;
                _matcherGameOver = matcher;
            }

            return _matcherGameOver;
        }
    }

    static Entitas.IMatcher<GameEntity> _matcherGrassP;

    /// <summary>
    /// Reads GameComponentsLookup.GrassP as it stands. GrassPropSkill and IsGrassPropSkill are
    /// other indices and are not covered here.
    /// </summary>
    public static Entitas.IMatcher<GameEntity> GrassP {
        get {
            if (_matcherGrassP == null) {
                var matcher = (Entitas.Matcher<GameEntity>)Entitas.Matcher<GameEntity>.AllOf(GameComponentsLookup.GrassP);
                matcher.componentNames = GameComponentsLookup.componentNames;
                _matcherGrassP = matcher;
            }

            return _matcherGrassP;
        }
    }

    static Entitas.IMatcher<GameEntity> _matcherGrassPropSkill;

    /// <summary>
    /// Matches GrassPropSkill only. Pair it with IsGrassPropSkill through AllOf if both must be
    /// present.
    /// </summary>
    public static Entitas.IMatcher<GameEntity> GrassPropSkill {
        get {
            if (_matcherGrassPropSkill == null) {
                var matcher = (Entitas.Matcher<GameEntity>)Entitas.Matcher<GameEntity>.AllOf(GameComponentsLookup.GrassPropSkill);
                matcher.componentNames = GameComponentsLookup.componentNames;
                _matcherGrassPropSkill = matcher;
            }

            return _matcherGrassPropSkill;
        }
    }

    static Entitas.IMatcher<GameEntity> _matcherHaveWhichPropType;

    /// <summary>
    /// Presence of HaveWhichPropType is the only requirement. The value it stores lies outside what
    /// a matcher checks.
    /// </summary>
    public static Entitas.IMatcher<GameEntity> HaveWhichPropType {
        get {
            if (_matcherHaveWhichPropType == null) {
                var matcher = (Entitas.Matcher<GameEntity>)Entitas.Matcher<GameEntity>.AllOf(GameComponentsLookup.HaveWhichPropType);
                matcher.componentNames = GameComponentsLookup.componentNames;
                _matcherHaveWhichPropType = matcher;
            }

            return _matcherHaveWhichPropType;
        }
    }

    static Entitas.IMatcher<GameEntity> _matcherHealth;

    /// <summary>
    /// Matches the Health index. CurrentHealth, CurrentHealthToFull, NoHealth and UpdateHealth are
    /// distinct indices with separate matchers.
    /// </summary>
    public static Entitas.IMatcher<GameEntity> Health {
        get {
            if (_matcherHealth == null) {
                var matcher = (Entitas.Matcher<GameEntity>)Entitas.Matcher<GameEntity>.AllOf(GameComponentsLookup.Health);
                matcher.componentNames = GameComponentsLookup.componentNames;
                _matcherHealth = matcher;
            }

            return _matcherHealth;
        }
    }

    static Entitas.IMatcher<GameEntity> _matcherHealthPropSkill;

    /// <summary>
    /// Distinct from IsHealthPropSkill further down, because each property builds its own single
    /// index into its matcher.
    /// </summary>
    public static Entitas.IMatcher<GameEntity> HealthPropSkill {
        get {
            if (_matcherHealthPropSkill == null) {
                var matcher = (Entitas.Matcher<GameEntity>)Entitas.Matcher<GameEntity>.AllOf(GameComponentsLookup.HealthPropSkill);
                matcher.componentNames = GameComponentsLookup.componentNames;
                _matcherHealthPropSkill = matcher;
            }

            return _matcherHealthPropSkill;
        }
    }

    static Entitas.IMatcher<GameEntity> _matcherHitCollider;

    /// <summary>
    /// Matches entities holding HitCollider. Hit and HitElastic below are separate indices and are
    /// not implied.
    /// </summary>
    public static Entitas.IMatcher<GameEntity> HitCollider {
        get {
            if (_matcherHitCollider == null) {
                var matcher = (Entitas.Matcher<GameEntity>)Entitas.Matcher<GameEntity>.AllOf(GameComponentsLookup.HitCollider);
                matcher.componentNames = GameComponentsLookup.componentNames;
                _matcherHitCollider = matcher;
            }

            return _matcherHitCollider;
        }
    }

    static Entitas.IMatcher<GameEntity> _matcherHit;

    /// <summary>
    /// Lazily created from GameComponentsLookup.Hit. Reading Hit before or after HitCollider makes
    /// no difference, because each getter touches only its own field.
    /// </summary>
    public static Entitas.IMatcher<GameEntity> Hit {
        get {
            if (_matcherHit == null) {
                var matcher = (Entitas.Matcher<GameEntity>)Entitas.Matcher<GameEntity>.AllOf(GameComponentsLookup.Hit);
                matcher.componentNames = GameComponentsLookup.componentNames;
                _matcherHit = matcher;
            }

            return _matcherHit;
        }
    }

    static Entitas.IMatcher<GameEntity> _matcherHitElastic;

    /// <summary>
    /// Single-index test for HitElastic. An AnyOf over Elastic and HitElastic would match entities
    /// carrying either one.
    /// </summary>
    public static Entitas.IMatcher<GameEntity> HitElastic {
        get {
            if (_matcherHitElastic == null) {
                var matcher = (Entitas.Matcher<GameEntity>)Entitas.Matcher<GameEntity>.AllOf(GameComponentsLookup.HitElastic);
                matcher.componentNames = GameComponentsLookup.componentNames;
                _matcherHitElastic = matcher;
            }

            return _matcherHitElastic;
        }
    }

    static Entitas.IMatcher<GameEntity> _matcherHoldOnTime;

    /// <summary>
    /// Returns the same matcher object on every read after the first, built from the HoldOnTime
    /// index.
    /// </summary>
    public static Entitas.IMatcher<GameEntity> HoldOnTime {
        get {
            if (_matcherHoldOnTime == null) {
                var matcher = (Entitas.Matcher<GameEntity>)Entitas.Matcher<GameEntity>.AllOf(GameComponentsLookup.HoldOnTime);
                matcher.componentNames = GameComponentsLookup.componentNames;
                _matcherHoldOnTime = matcher;
            }

            return _matcherHoldOnTime;
        }
    }

    static Entitas.IMatcher<GameEntity> _matcherHurtByWho;

    /// <summary>
    /// Matches any entity that has HurtByWho, whatever that component holds.
    /// </summary>
    public static Entitas.IMatcher<GameEntity> HurtByWho {
        get {
            if (_matcherHurtByWho == null) {
                var matcher = (Entitas.Matcher<GameEntity>)Entitas.Matcher<GameEntity>.AllOf(GameComponentsLookup.HurtByWho);
                matcher.componentNames = GameComponentsLookup.componentNames;
                _matcherHurtByWho = matcher;
            }

            return _matcherHurtByWho;
        }
    }

    static Entitas.IMatcher<GameEntity> _matcherHurtRange;

    /// <summary>
    /// HurtRange is a separate index from HurtValue and HurtByWho. Combine them explicitly when
    /// more than one is required.
    /// </summary>
    public static Entitas.IMatcher<GameEntity> HurtRange {
        get {
            if (_matcherHurtRange == null) {
                var matcher = (Entitas.Matcher<GameEntity>)Entitas.Matcher<GameEntity>.AllOf(GameComponentsLookup.HurtRange);
                matcher.componentNames = GameComponentsLookup.componentNames;
                _matcherHurtRange = matcher;
            }

            return _matcherHurtRange;
        }
    }

    static Entitas.IMatcher<GameEntity> _matcherHurtValue;

    /// <summary>
    /// Cached in _matcherHurtValue after the first build. The presence of HurtValue is the only
    /// condition.
    /// </summary>
    public static Entitas.IMatcher<GameEntity> HurtValue {
        get {
            if (_matcherHurtValue == null) {
                var matcher = (Entitas.Matcher<GameEntity>)Entitas.Matcher<GameEntity>.AllOf(GameComponentsLookup.HurtValue);
                matcher.componentNames = GameComponentsLookup.componentNames;
                _matcherHurtValue = matcher;
            }

            return _matcherHurtValue;
        }
    }

    static Entitas.IMatcher<GameEntity> _matcherID;

    /// <summary>
    /// Built from GameComponentsLookup.ID in the same lazy way. Like every matcher here, it
    /// requires that one index and nothing more.
    /// </summary>
    public static Entitas.IMatcher<GameEntity> ID {
        get {
            if (_matcherID == null) {
                var matcher = (Entitas.Matcher<GameEntity>)Entitas.Matcher<GameEntity>.AllOf(GameComponentsLookup.ID);
                matcher.componentNames = GameComponentsLookup.componentNames;
                _matcherID = matcher;
            }

            return _matcherID;
        }
    }

    static Entitas.IMatcher<GameEntity> _matcherInGrass;

    /// <summary>
    /// Matches entities holding InGrass. The grass-related prop skill matchers test other indices.
    /// </summary>
    public static Entitas.IMatcher<GameEntity> InGrass {
        get {
            if (_matcherInGrass == null) {
                var matcher = (Entitas.Matcher<GameEntity>)Entitas.Matcher<GameEntity>.AllOf(GameComponentsLookup.InGrass);
                matcher.componentNames = GameComponentsLookup.componentNames;
                _matcherInGrass = matcher;
            }

            return _matcherInGrass;
        }
    }

    static Entitas.IMatcher<GameEntity> _matcherInvincible;

    /// <summary>
    /// Invincible and InvincibleTime are separate indices, so an entity that has only
    /// InvincibleTime is not matched here.
    /// </summary>
    public static Entitas.IMatcher<GameEntity> Invincible {
        get {
            if (_matcherInvincible == null) {
                var matcher = (Entitas.Matcher<GameEntity>)Entitas.Matcher<GameEntity>.AllOf(GameComponentsLookup.Invincible);
                matcher.componentNames = GameComponentsLookup.componentNames;
                _matcherInvincible = matcher;
            }

            return _matcherInvincible;
        }
    }

    static Entitas.IMatcher<GameEntity> _matcherInvincibleTime;

    /// <summary>
    /// Matches on InvincibleTime. To match entities that have either Invincible or InvincibleTime,
    /// use AnyOf with both matchers.
    /// </summary>
    public static Entitas.IMatcher<GameEntity> InvincibleTime {
        get {
            if (_matcherInvincibleTime == null) {
                var matcher = (Entitas.Matcher<GameEntity>)Entitas.Matcher<GameEntity>.AllOf(GameComponentsLookup.InvincibleTime);
                matcher.componentNames = GameComponentsLookup.componentNames;
                _matcherInvincibleTime = matcher;
            }

            return _matcherInvincibleTime;
        }
    }

    static Entitas.IMatcher<GameEntity> _matcherIsBramblesPropSkill;

    /// <summary>
    /// Tests the IsBramblesPropSkill index, not BramblesPropSkill. Both exist in the lookup and are
    /// matched independently.
    /// </summary>
    public static Entitas.IMatcher<GameEntity> IsBramblesPropSkill {
        get {
            if (_matcherIsBramblesPropSkill == null) {
                var matcher = (Entitas.Matcher<GameEntity>)Entitas.Matcher<GameEntity>.AllOf(GameComponentsLookup.IsBramblesPropSkill);
                matcher.componentNames = GameComponentsLookup.componentNames;
                _matcherIsBramblesPropSkill = matcher;
            }

            return _matcherIsBramblesPropSkill;
        }
    }

    static Entitas.IMatcher<GameEntity> _matcherIsGrassPropSkill;

    /// <summary>
    /// Uses the same lazy single-index build over IsGrassPropSkill, stored in its own static field.
    /// </summary>
    public static Entitas.IMatcher<GameEntity> IsGrassPropSkill {
        get {
            if (_matcherIsGrassPropSkill == null) {
                var matcher = (Entitas.Matcher<GameEntity>)Entitas.Matcher<GameEntity>.AllOf(GameComponentsLookup.IsGrassPropSkill);
                matcher.componentNames = GameComponentsLookup.componentNames;
                _matcherIsGrassPropSkill = matcher;
            }

            return _matcherIsGrassPropSkill;
        }
    }

    static Entitas.IMatcher<GameEntity> _matcherIsHealthPropSkill;

    /// <summary>
    /// Matches IsHealthPropSkill only. HealthPropSkill above is neither required nor excluded.
    /// </summary>
    public static Entitas.IMatcher<GameEntity> IsHealthPropSkill {
        get {
            if (_matcherIsHealthPropSkill == null) {
                var matcher = (Entitas.Matcher<GameEntity>)Entitas.Matcher<GameEntity>.AllOf(GameComponentsLookup.IsHealthPropSkill);
                matcher.componentNames = GameComponentsLookup.componentNames;
                _matcherIsHealthPropSkill = matcher;
            }

            return _matcherIsHealthPropSkill;
        }
    }

    static Entitas.IMatcher<GameEntity> _matcherIsMinePropSkill;

    /// <summary>
    /// Independent of MinePropSkill, Mine, MineBomb and MineValue, each of which has its own cached
    /// matcher.
    /// </summary>
    public static Entitas.IMatcher<GameEntity> IsMinePropSkill {
        get {
            if (_matcherIsMinePropSkill == null) {
                var matcher = (Entitas.Matcher<GameEntity>)Entitas.Matcher<GameEntity>.AllOf(GameComponentsLookup.IsMinePropSkill);
                matcher.componentNames = GameComponentsLookup.componentNames;
                _matcherIsMinePropSkill = matcher;
            }

            return _matcherIsMinePropSkill;
        }
    }

    static Entitas.IMatcher<GameEntity> _matcherIsMoreAttackPropSkill;

    /// <summary>
    /// Presence test for IsMoreAttackPropSkill. MoreAttackPropSkill is a different index.
    /// </summary>
    public static Entitas.IMatcher<GameEntity> IsMoreAttackPropSkill {
        get {
            if (_matcherIsMoreAttackPropSkill == null) {
                var matcher = (Entitas.Matcher<GameEntity>)Entitas.Matcher<GameEntity>.AllOf(GameComponentsLookup.IsMoreAttackPropSkill);
                matcher.componentNames = GameComponentsLookup.componentNames;
                _matcherIsMoreAttackPropSkill = matcher;
            }

            return _matcherIsMoreAttackPropSkill;
        }
    }

    static Entitas.IMatcher<GameEntity> _matcherIsPlayEffect;

    /// <summary>
    /// Matches every entity holding IsPlayEffect. The matcher is created once and returned by
    /// reference afterwards.
    /// </summary>
    public static Entitas.IMatcher<GameEntity> IsPlayEffect {
        get {
            if (_matcherIsPlayEffect == null) {
                var matcher = (Entitas.Matcher<GameEntity>)Entitas.Matcher<GameEntity>.AllOf(GameComponentsLookup.IsPlayEffect);
                matcher.componentNames = GameComponentsLookup.componentNames;
                _matcherIsPlayEffect = matcher;
            }

            return _matcherIsPlayEffect;
        }
    }

    static Entitas.IMatcher<GameEntity> _matcherLevel;

    /// <summary>
    /// Matches the Level index. The Shell_ level matchers further down read other constants and do
    /// not overlap with this one.
    /// </summary>
    public static Entitas.IMatcher<GameEntity> Level {
        get {
            if (_matcherLevel == null) {
                var matcher = (Entitas.Matcher<GameEntity>)Entitas.Matcher<GameEntity>.AllOf(GameComponentsLookup.Level);
                matcher.componentNames = GameComponentsLookup.componentNames;
                _matcherLevel = matcher;
            }

            return _matcherLevel;
        }
    }

    static Entitas.IMatcher<GameEntity> _matcherLockFire;

    /// <summary>
    /// LockFire and LockTarget are separate indices. Neither matcher implies the other, nor any of
    /// the Tank lock matchers.
    /// </summary>
    public static Entitas.IMatcher<GameEntity> LockFire {
        get {
            if (_matcherLockFire == null) {
                var matcher = (Entitas.Matcher<GameEntity>)Entitas.Matcher<GameEntity>.AllOf(GameComponentsLookup.LockFire);
                matcher.componentNames = GameComponentsLookup.componentNames;
                _matcherLockFire = matcher;
            }

            return _matcherLockFire;
        }
    }

    static Entitas.IMatcher<GameEntity> _matcherLockTarget;

    /// <summary>
    /// Built on first read from GameComponentsLookup.LockTarget; later reads return the stored
    /// instance.
    /// </summary>
    public static Entitas.IMatcher<GameEntity> LockTarget {
        get {
            if (_matcherLockTarget == null) {
                var matcher = (Entitas.Matcher<GameEntity>)Entitas.Matcher<GameEntity>.AllOf(GameComponentsLookup.LockTarget);
                matcher.componentNames = GameComponentsLookup.componentNames;
                _matcherLockTarget = matcher;
            }

            return _matcherLockTarget;
        }
    }

    static Entitas.IMatcher<GameEntity> _matcherMagnetGo;

    /// <summary>
    /// Matches entities holding MagnetGo. PropMagnet is a distinct index with its own matcher.
    /// </summary>
    public static Entitas.IMatcher<GameEntity> MagnetGo {
        get {
            if (_matcherMagnetGo == null) {
                var matcher = (Entitas.Matcher<GameEntity>)Entitas.Matcher<GameEntity>.AllOf(GameComponentsLookup.MagnetGo);
                matcher.componentNames = GameComponentsLookup.componentNames;
                _matcherMagnetGo = matcher;
            }

            return _matcherMagnetGo;
        }
    }

    static Entitas.IMatcher<GameEntity> _matcherMap;

    /// <summary>
    /// Matches entities with Map. NextMap is a separate index and is not matched here.
    /// </summary>
    public static Entitas.IMatcher<GameEntity> Map {
        get {
            if (_matcherMap == null) {
                var matcher = (Entitas.Matcher<GameEntity>)Entitas.Matcher<GameEntity>.AllOf(GameComponentsLookup.Map);
                matcher.componentNames = GameComponentsLookup.componentNames;
                _matcherMap = matcher;
            }

            return _matcherMap;
        }
    }

    static Entitas.IMatcher<GameEntity> _matcherMineBomb;

    /// <summary>
    /// Single-index matcher for MineBomb. Combine it with Mine through AllOf to require both.
    /// </summary>
    public static Entitas.IMatcher<GameEntity> MineBomb {
        get {
            if (_matcherMineBomb == null) {
                var matcher = (Entitas.Matcher<GameEntity>)Entitas.Matcher<GameEntity>.AllOf(GameComponentsLookup.MineBomb);
                matcher.componentNames = GameComponentsLookup.componentNames;
                _matcherMineBomb = matcher;
            }

            return _matcherMineBomb;
        }
    }

    static Entitas.IMatcher<GameEntity> _matcherMine;

    /// <summary>
    /// Matches on the Mine index alone, whether or not MineBomb, MineValue or either mine prop
    /// skill is also present.
    /// </summary>
    public static Entitas.IMatcher<GameEntity> Mine {
        get {
            if (_matcherMine == null) {
                var matcher = (Entitas.Matcher<GameEntity>)Entitas.Matcher<GameEntity>.AllOf(GameComponentsLookup.Mine);
                matcher.componentNames = GameComponentsLookup.componentNames;
                _matcherMine = matcher;
            }

            return _matcherMine;
        }
    }

    static Entitas.IMatcher<GameEntity> _matcherMinePropSkill;

    /// <summary>
    /// Lazily created over MinePropSkill and cached in _matcherMinePropSkill.
    /// </summary>
    public static Entitas.IMatcher<GameEntity> MinePropSkill {
        get {
            if (_matcherMinePropSkill == null) {
                var matcher = (Entitas.Matcher<GameEntity>)Entitas.Matcher<GameEntity>.AllOf(GameComponentsLookup.MinePropSkill);
                matcher.componentNames = GameComponentsLookup.componentNames;
                _matcherMinePropSkill = matcher;
            }

            return _matcherMinePropSkill;
        }
    }

    static Entitas.IMatcher<GameEntity> _matcherMineValue;

    /// <summary>
    /// The presence of MineValue decides the match; whatever it stores does not.
    /// </summary>
    public static Entitas.IMatcher<GameEntity> MineValue {
        get {
            if (_matcherMineValue == null) {
                var matcher = (Entitas.Matcher<GameEntity>)Entitas.Matcher<GameEntity>.AllOf(GameComponentsLookup.MineValue);
                matcher.componentNames = GameComponentsLookup.componentNames;
                _matcherMineValue = matcher;
            }

            return _matcherMineValue;
        }
    }

    static Entitas.IMatcher<GameEntity> _matcherMoreAttackPropSkill;

    /// <summary>
    /// Matches MoreAttackPropSkill. It differs from IsMoreAttackPropSkill and from MoreAttackSpeed,
    /// each of which has its own index.
    /// </summary>
    public static Entitas.IMatcher<GameEntity> MoreAttackPropSkill {
        get {
            if (_matcherMoreAttackPropSkill == null) {
                var matcher = (Entitas.Matcher<GameEntity>)Entitas.Matcher<GameEntity>.AllOf(GameComponentsLookup.MoreAttackPropSkill);
                matcher.componentNames = GameComponentsLookup.componentNames;
                _matcherMoreAttackPropSkill = matcher;
            }

            return _matcherMoreAttackPropSkill;
        }
    }

    static Entitas.IMatcher<GameEntity> _matcherMoreAttackSpeed;

    /// <summary>
    /// Tests MoreAttackSpeed only; AttackSpeed above is not implied.
    /// </summary>
    public static Entitas.IMatcher<GameEntity> MoreAttackSpeed {
        get {
            if (_matcherMoreAttackSpeed == null) {
                var matcher = (Entitas.Matcher<GameEntity>)Entitas.Matcher<GameEntity>.AllOf(GameComponentsLookup.MoreAttackSpeed);
                matcher.componentNames = GameComponentsLookup.componentNames;
                _matcherMoreAttackSpeed = matcher;
            }

            return _matcherMoreAttackSpeed;
        }
    }

    static Entitas.IMatcher<GameEntity> _matcherMoveSpeed;

    /// <summary>
    /// Matches entities holding MoveSpeed. An AnyOf over MoveSpeed, CurrentSpeed and ExtraSpeed
    /// would match entities that have at least one of the three.
    /// </summary>
    public static Entitas.IMatcher<GameEntity> MoveSpeed {
        get {
            if (_matcherMoveSpeed == null) {
                var matcher = (Entitas.Matcher<GameEntity>)Entitas.Matcher<GameEntity>.AllOf(GameComponentsLookup.MoveSpeed);
                matcher.componentNames = GameComponentsLookup.componentNames;
                _matcherMoveSpeed = matcher;
            }

            return _matcherMoveSpeed;
        }
    }

    static Entitas.IMatcher<GameEntity> _matcherName;

    /// <summary>
    /// Matches the Name component index. This is unrelated to the componentNames array, which only
    /// labels matchers for display.
    /// </summary>
    public static Entitas.IMatcher<GameEntity> Name {
        get {
            if (_matcherName == null) {
                var matcher = (Entitas.Matcher<GameEntity>)Entitas.Matcher<GameEntity>.AllOf(GameComponentsLookup.Name);
                matcher.componentNames = GameComponentsLookup.componentNames;
                _matcherName = matcher;
            }

            return _matcherName;
        }
    }

    static Entitas.IMatcher<GameEntity> _matcherNextMap;

    /// <summary>
    /// Built once from GameComponentsLookup.NextMap. Map is not required.
    /// </summary>
    public static Entitas.IMatcher<GameEntity> NextMap {
        get {
            if (_matcherNextMap == null) {
                var matcher = (Entitas.Matcher<GameEntity>)Entitas.Matcher<GameEntity>.AllOf(GameComponentsLookup.NextMap);
                matcher.componentNames = GameComponentsLookup.componentNames;
                _matcherNextMap = matcher;
            }

            return _matcherNextMap;
        }
    }

    static Entitas.IMatcher<GameEntity> _matcherNoHealth;

    /// <summary>
    /// Matches entities that hold a NoHealth component. It does not test for a missing Health
    /// component, which would need a NoneOf condition on the Health index.
    /// </summary>
    public static Entitas.IMatcher<GameEntity> NoHealth {
        get {
            if (_matcherNoHealth == null) {
                var matcher = (Entitas.Matcher<GameEntity>)Entitas.Matcher<GameEntity>.AllOf(GameComponentsLookup.NoHealth);
                matcher.componentNames = GameComponentsLookup.componentNames;
                _matcherNoHealth = matcher;
            }

            return _matcherNoHealth;
        }
    }

    static Entitas.IMatcher<GameEntity> _matcherNum;

    /// <summary>
    /// Single-index matcher for Num, with the same lazy build and cache as the others.
    /// </summary>
    public static Entitas.IMatcher<GameEntity> Num {
        get {
            if (_matcherNum == null) {
                var matcher = (Entitas.Matcher<GameEntity>)Entitas.Matcher<GameEntity>.AllOf(GameComponentsLookup.Num);
                matcher.componentNames = GameComponentsLookup.componentNames;
                _matcherNum = matcher;
            }

            return _matcherNum;
        }
    }

    static Entitas.IMatcher<GameEntity> _matcherOutputCount;

    /// <summary>
    /// Matches entities holding OutputCount. It tests presence only, whatever count the component
    /// holds.
    /// </summary>
    public static Entitas.IMatcher<GameEntity> OutputCount {
        get {
            if (_matcherOutputCount == null) {
                var matcher = (Entitas.Matcher<GameEntity>)Entitas.Matcher<GameEntity>.AllOf(GameComponentsLookup.OutputCount);
                matcher.componentNames = GameComponentsLookup.componentNames;
                _matcherOutputCount = matcher;
            }

            return _matcherOutputCount;
        }
    }

    static Entitas.IMatcher<GameEntity> _matcherPoolManager;

    /// <summary>
    /// Matches entities holding PoolManager. The matcher itself creates or looks up nothing.
    /// </summary>
    public static Entitas.IMatcher<GameEntity> PoolManager {
        get {
            if (_matcherPoolManager == null) {
                var matcher = (Entitas.Matcher<GameEntity>)Entitas.Matcher<GameEntity>.AllOf(GameComponentsLookup.PoolManager);
                matcher.componentNames = GameComponentsLookup.componentNames;
                _matcherPoolManager = matcher;
            }

            return _matcherPoolManager;
        }
    }

    static Entitas.IMatcher<GameEntity> _matcherPosition;

    /// <summary>
    /// Matches on Position alone. To require Velocity as well, merge both matchers through AllOf.
    /// </summary>
    public static Entitas.IMatcher<GameEntity> Position {
        get {
            if (_matcherPosition == null) {
                var matcher = (Entitas.Matcher<GameEntity>)Entitas.Matcher<GameEntity>.AllOf(GameComponentsLookup.Position);
                matcher.componentNames = GameComponentsLookup.componentNames;
                _matcherPosition = matcher;
            }

            return _matcherPosition;
        }
    }

    static Entitas.IMatcher<GameEntity> _matcherPrefab;

    /// <summary>
    /// Cached Prefab matcher. The component's contents play no part in matching.
    /// </summary>
    public static Entitas.IMatcher<GameEntity> Prefab {
        get {
            if (_matcherPrefab == null) {
                var matcher = (Entitas.Matcher<GameEntity>)Entitas.Matcher<GameEntity>.AllOf(GameComponentsLookup.Prefab);
                matcher.componentNames = GameComponentsLookup.componentNames;
                _matcherPrefab = matcher;
            }

            return _matcherPrefab;
        }
    }

    static Entitas.IMatcher<GameEntity> _matcherPropBlood;

    /// <summary>
    /// Matches entities holding PropBlood, independently of Health and the health prop skill
    /// matchers.
    /// </summary>
    public static Entitas.IMatcher<GameEntity> PropBlood {
        get {
            if (_matcherPropBlood == null) {
                var matcher = (Entitas.Matcher<GameEntity>)Entitas.Matcher<GameEntity>.AllOf(GameComponentsLookup.PropBlood);
                matcher.componentNames = GameComponentsLookup.componentNames;
                _matcherPropBlood = matcher;
            }

            return _matcherPropBlood;
        }
    }

    static Entitas.IMatcher<GameEntity> _matcherPropExp;

    /// <summary>
    /// PropExp and PropMExp are two separate indices. Use AnyOf with both to match entities that
    /// carry either one.
    /// </summary>
    public static Entitas.IMatcher<GameEntity> PropExp {
        get {
            if (_matcherPropExp == null) {
                var matcher = (Entitas.Matcher<GameEntity>)Entitas.Matcher<GameEntity>.AllOf(GameComponentsLookup.PropExp);
                matcher.componentNames = GameComponentsLookup.componentNames;
                _matcherPropExp = matcher;
            }

            return _matcherPropExp;
        }
    }

    static Entitas.IMatcher<GameEntity> _matcherPropMagnet;

    /// <summary>
    /// Lazily built from PropMagnet and reused. MagnetGo is not implied.
    /// </summary>
    public static Entitas.IMatcher<GameEntity> PropMagnet {
        get {
            if (_matcherPropMagnet == null) {
                var matcher = (Entitas.Matcher<GameEntity>)Entitas.Matcher<GameEntity>.AllOf(GameComponentsLookup.PropMagnet);
                matcher.componentNames = GameComponentsLookup.componentNames;
                _matcherPropMagnet = matcher;
            }

            return _matcherPropMagnet;
        }
    }

    static Entitas.IMatcher<GameEntity> _matcherPropMExp;

    /// <summary>
    /// Matches PropMExp only, with the name spelled exactly as the lookup constant.
    /// </summary>
    public static Entitas.IMatcher<GameEntity> PropMExp {
        get {
            if (_matcherPropMExp == null) {
                var matcher = (Entitas.Matcher<GameEntity>)Entitas.Matcher<GameEntity>.AllOf(GameComponentsLookup.PropMExp);
                matcher.componentNames = GameComponentsLookup.componentNames;
                _matcherPropMExp = matcher;
            }

            return _matcherPropMExp;
        }
    }

    static Entitas.IMatcher<GameEntity> _matcherPropValue;

    /// <summary>
    /// The presence of PropValue is required; what it stores is not inspected.
    /// </summary>
    public static Entitas.IMatcher<GameEntity> PropValue {
        get {
            if (_matcherPropValue == null) {
                var matcher = (Entitas.Matcher<GameEntity>)Entitas.Matcher<GameEntity>.AllOf(GameComponentsLookup.PropValue);
                matcher.componentNames = GameComponentsLookup.componentNames;
                _matcherPropValue = matcher;
            }

            return _matcherPropValue;
        }
    }

    static Entitas.IMatcher<GameEntity> _matcherRender;

    /// <summary>
    /// Matches Render. RenderTime is a separate index.
    /// </summary>
    public static Entitas.IMatcher<GameEntity> Render {
        get {
            if (_matcherRender == null) {
                var matcher = (Entitas.Matcher<GameEntity>)Entitas.Matcher<GameEntity>.AllOf(GameComponentsLookup.Render);
                matcher.componentNames = GameComponentsLookup.componentNames;
                _matcherRender = matcher;
            }

            return _matcherRender;
        }
    }

    static Entitas.IMatcher<GameEntity> _matcherRenderTime;

    /// <summary>
    /// Matches entities holding RenderTime. It is built once and returned from _matcherRenderTime
    /// afterwards.
    /// </summary>
    public static Entitas.IMatcher<GameEntity> RenderTime {
        get {
            if (_matcherRenderTime == null) {
                var matcher = (Entitas.Matcher<GameEntity>)Entitas.Matcher<GameEntity>.AllOf(GameComponentsLookup.RenderTime);
                matcher.componentNames = GameComponentsLookup.componentNames;
                _matcherRenderTime = matcher;
            }

            return _matcherRenderTime;
        }
    }

    static Entitas.IMatcher<GameEntity> _matcherRevive;

    /// <summary>
    /// Matches any entity that carries Revive. The matcher changes no entity state.
    /// </summary>
    public static Entitas.IMatcher<GameEntity> Revive {
        get {
            if (_matcherRevive == null) {
                var matcher = (Entitas.Matcher<GameEntity>)Entitas.Matcher<GameEntity>.AllOf(GameComponentsLookup.Revive);
                matcher.componentNames = GameComponentsLookup.componentNames;
                _matcherRevive = matcher;
            }

            return _matcherRevive;
        }
    }

    static Entitas.IMatcher<GameEntity> _matcherRotation;

    /// <summary>
    /// Single-index matcher for Rotation. Position and Scale need their own matchers or a combined
    /// AllOf.
    /// </summary>
    public static Entitas.IMatcher<GameEntity> Rotation {
        get {
            if (_matcherRotation == null) {
                var matcher = (Entitas.Matcher<GameEntity>)Entitas.Matcher<GameEntity>.AllOf(GameComponentsLookup.Rotation);
                matcher.componentNames = GameComponentsLookup.componentNames;
                _matcherRotation = matcher;
            }

            return _matcherRotation;
        }
    }

    static Entitas.IMatcher<GameEntity> _matcherScale;

    /// <summary>
    /// Cached Scale matcher, presence-only like every matcher in this class.
    /// </summary>
    public static Entitas.IMatcher<GameEntity> Scale {
        get {
            if (_matcherScale == null) {
                var matcher = (Entitas.Matcher<GameEntity>)Entitas.Matcher<GameEntity>.AllOf(GameComponentsLookup.Scale);
                matcher.componentNames = GameComponentsLookup.componentNames;
                _matcherScale = matcher;
            }

            return _matcherScale;
        }
    }

    static Entitas.IMatcher<GameEntity> _matcherScore;

    /// <summary>
    /// Matches entities holding Score. If more than one entity carries it, all of them match.
    /// </summary>
    public static Entitas.IMatcher<GameEntity> Score {
        get {
            if (_matcherScore == null) {
                var matcher = (Entitas.Matcher<GameEntity>)Entitas.Matcher<GameEntity>.AllOf(GameComponentsLookup.Score);
                matcher.componentNames = GameComponentsLookup.componentNames;
                _matcherScore = matcher;
            }

            return _matcherScore;
        }
    }

    static Entitas.IMatcher<GameEntity> _matcherShell_DaoDanLevel;

    /// <summary>
    /// The property name keeps the lookup constant's underscore. It tests Shell_DaoDanLevel only
    /// and does not require Shell.
    /// </summary>
    public static Entitas.IMatcher<GameEntity> Shell_DaoDanLevel {
        get {
            if (_matcherShell_DaoDanLevel == null) {
                var matcher = (Entitas.Matcher<GameEntity>)Entitas.Matcher<GameEntity>.AllOf(GameComponentsLookup.Shell_DaoDanLevel);
                matcher.componentNames = GameComponentsLookup.componentNames;
                _matcherShell_DaoDanLevel = matcher;
            }

            return _matcherShell_DaoDanLevel;
        }
    }

    static Entitas.IMatcher<GameEntity> _matcherShell_PaoDanLevel;

    /// <summary>
    /// A separate index from the other two Shell_ level matchers. An AnyOf over all three would
    /// match entities that carry any of them.
    /// </summary>
    public static Entitas.IMatcher<GameEntity> Shell_PaoDanLevel {
        get {
            if (_matcherShell_PaoDanLevel == null) {
                var matcher = (Entitas.Matcher<GameEntity>)Entitas.Matcher<GameEntity>.AllOf(GameComponentsLookup.Shell_PaoDanLevel);
                matcher.componentNames = GameComponentsLookup.componentNames;
                _matcherShell_PaoDanLevel = matcher;
            }

            return _matcherShell_PaoDanLevel;
        }
    }

    static Entitas.IMatcher<GameEntity> _matcherShell_SanDanLevel;

    /// <summary>
    /// Built from GameComponentsLookup.Shell_SanDanLevel and cached. It is independent of Level.
    /// </summary>
    public static Entitas.IMatcher<GameEntity> Shell_SanDanLevel {
        get {
            if (_matcherShell_SanDanLevel == null) {
                var matcher = (Entitas.Matcher<GameEntity>)Entitas.Matcher<GameEntity>.AllOf(GameComponentsLookup.Shell_SanDanLevel);
                matcher.componentNames = GameComponentsLookup.componentNames;
                _matcherShell_SanDanLevel = matcher;
            }

            return _matcherShell_SanDanLevel;
        }
    }

    static Entitas.IMatcher<GameEntity> _matcherShell;

    /// <summary>
    /// Matches entities holding Shell. None of the Shell-prefixed matchers around it are implied.
    /// </summary>
    public static Entitas.IMatcher<GameEntity> Shell {
        get {
            if (_matcherShell == null) {
                var matcher = (Entitas.Matcher<GameEntity>)Entitas.Matcher<GameEntity>.AllOf(GameComponentsLookup.Shell);
                matcher.componentNames = GameComponentsLookup.componentNames;
                _matcherShell = matcher;
            }

            return _matcherShell;
        }
    }

    static Entitas.IMatcher<GameEntity> _matcherShellExplosion;

    /// <summary>
    /// Matches the ShellExplosion index. Shell itself is not required.
    /// </summary>
    public static Entitas.IMatcher<GameEntity> ShellExplosion {
        get {
            if (_matcherShellExplosion == null) {
                var matcher = (Entitas.Matcher<GameEntity>)Entitas.Matcher<GameEntity>.AllOf(GameComponentsLookup.ShellExplosion);
                matcher.componentNames = GameComponentsLookup.componentNames;
                _matcherShellExplosion = matcher;
            }

            return _matcherShellExplosion;
        }
    }

    static Entitas.IMatcher<GameEntity> _matcherShellMaxDist;

    /// <summary>
    /// Tests for the presence of ShellMaxDist, whatever it stores.
    /// </summary>
    public static Entitas.IMatcher<GameEntity> ShellMaxDist {
        get {
            if (_matcherShellMaxDist == null) {
                var matcher = (Entitas.Matcher<GameEntity>)Entitas.Matcher<GameEntity>.AllOf(GameComponentsLookup.ShellMaxDist);
                matcher.componentNames = GameComponentsLookup.componentNames;
                _matcherShellMaxDist = matcher;
            }

            return _matcherShellMaxDist;
        }
    }

    static Entitas.IMatcher<GameEntity> _matcherShellSpeed;

    /// <summary>
    /// Single-index matcher for ShellSpeed, separate from the CurrentSpeed, MoveSpeed and
    /// ExtraSpeed matchers.
    /// </summary>
    public static Entitas.IMatcher<GameEntity> ShellSpeed {
        get {
            if (_matcherShellSpeed == null) {
                var matcher = (Entitas.Matcher<GameEntity>)Entitas.Matcher<GameEntity>.AllOf(GameComponentsLookup.ShellSpeed);
                matcher.componentNames = GameComponentsLookup.componentNames;
                _matcherShellSpeed = matcher;
            }

            return _matcherShellSpeed;
        }
    }

    static Entitas.IMatcher<GameEntity> _matcherShellType;

    /// <summary>
    /// Matches any entity holding ShellType, whichever value it stores. Picking out one particular
    /// value needs code beyond a matcher.
    /// </summary>
    public static Entitas.IMatcher<GameEntity> ShellType {
        get {
            if (_matcherShellType == null) {
                var matcher = (Entitas.Matcher<GameEntity>)Entitas.Matcher<GameEntity>.AllOf(GameComponentsLookup.ShellType);
                matcher.componentNames = GameComponentsLookup.componentNames;
                _matcherShellType = matcher;
            }

            return _matcherShellType;
        }
    }

    static Entitas.IMatcher<GameEntity> _matcherShellUpShootRange;

    /// <summary>
    /// ShellUpShootRange is a separate index from ShootRange, so neither matcher includes the
    /// other's entities.
    /// </summary>
    public static Entitas.IMatcher<GameEntity> ShellUpShootRange {
        get {
            if (_matcherShellUpShootRange == null) {
                var matcher = (Entitas.Matcher<GameEntity>)Entitas.Matcher<GameEntity>.AllOf(GameComponentsLookup.ShellUpShootRange);
                matcher.componentNames = GameComponentsLookup.componentNames;
                _matcherShellUpShootRange = matcher;
            }

            return _matcherShellUpShootRange;
        }
    }

    static Entitas.IMatcher<GameEntity> _matcherShielEffect;

    /// <summary>
    /// Named after the lookup constant ShielEffect with its spelling kept. It matches on that index
    /// only.
    /// </summary>
    public static Entitas.IMatcher<GameEntity> ShielEffect {
        get {
            if (_matcherShielEffect == null) {
                var matcher = (Entitas.Matcher<GameEntity>)Entitas.Matcher<GameEntity>.AllOf(GameComponentsLookup.ShielEffect);
                matcher.componentNames = GameComponentsLookup.componentNames;
                _matcherShielEffect = matcher;
            }

            return _matcherShielEffect;
        }
    }

    static Entitas.IMatcher<GameEntity> _matcherShootRange;

    /// <summary>
    /// Built once from GameComponentsLookup.ShootRange and returned by reference on later reads.
    /// </summary>
    public static Entitas.IMatcher<GameEntity> ShootRange {
        get {
            if (_matcherShootRange == null) {
                var matcher = (Entitas.Matcher<GameEntity>)Entitas.Matcher<GameEntity>.AllOf(GameComponentsLookup.ShootRange);
                matcher.componentNames = GameComponentsLookup.componentNames;
                _matcherShootRange = matcher;
            }

            return _matcherShootRange;
        }
    }

    static Entitas.IMatcher<GameEntity> _matcherSkillPutDown;

    /// <summary>
    /// Matches SkillPutDown. FirePutDown is a distinct index.
    /// </summary>
    public static Entitas.IMatcher<GameEntity> SkillPutDown {
        get {
            if (_matcherSkillPutDown == null) {
                var matcher = (Entitas.Matcher<GameEntity>)Entitas.Matcher<GameEntity>.AllOf(GameComponentsLookup.SkillPutDown);
                matcher.componentNames = GameComponentsLookup.componentNames;
                _matcherSkillPutDown = matcher;
            }

            return _matcherSkillPutDown;
        }
    }

    static Entitas.IMatcher<GameEntity> _matcherSkillType;

    /// <summary>
    /// Presence test for SkillType; the value it stores is not considered.
    /// </summary>
    public static Entitas.IMatcher<GameEntity> SkillType {
        get {
            if (_matcherSkillType == null) {
                var matcher = (Entitas.Matcher<GameEntity>)Entitas.Matcher<GameEntity>.AllOf(GameComponentsLookup.SkillType);
                matcher.componentNames = GameComponentsLookup.componentNames;
                _matcherSkillType = matcher;
            }

            return _matcherSkillType;
        }
    }

    static Entitas.IMatcher<GameEntity> _matcherSpeedUpEffect;

    /// <summary>
    /// Matches entities holding SpeedUpEffect, independently of every speed-value matcher.
    /// </summary>
    public static Entitas.IMatcher<GameEntity> SpeedUpEffect {
        get {
            if (_matcherSpeedUpEffect == null) {
                var matcher = (Entitas.Matcher<GameEntity>)Entitas.Matcher<GameEntity>.AllOf(GameComponentsLookup.SpeedUpEffect);
                matcher.componentNames = GameComponentsLookup.componentNames;
                _matcherSpeedUpEffect = matcher;
            }

            return _matcherSpeedUpEffect;
        }
    }

    static Entitas.IMatcher<GameEntity> _matcherSpikeweed;

    /// <summary>
    /// Single-index matcher over Spikeweed, cached in _matcherSpikeweed.
    /// </summary>
    public static Entitas.IMatcher<GameEntity> Spikeweed {
        get {
            if (_matcherSpikeweed == null) {
                var matcher = (Entitas.Matcher<GameEntity>)Entitas.Matcher<GameEntity>.AllOf(GameComponentsLookup.Spikeweed);
                matcher.componentNames = GameComponentsLookup.componentNames;
                _matcherSpikeweed = matcher;
            }

            return _matcherSpikeweed;
        }
    }

    static Entitas.IMatcher<GameEntity> _matcherTankBrokenEffect;

    /// <summary>
    /// Matches TankBrokenEffect. Tank is not required.
    /// </summary>
    public static Entitas.IMatcher<GameEntity> TankBrokenEffect {
        get {
            if (_matcherTankBrokenEffect == null) {
                var matcher = (Entitas.Matcher<GameEntity>)Entitas.Matcher<GameEntity>.AllOf(GameComponentsLookup.TankBrokenEffect);
                matcher.componentNames = GameComponentsLookup.componentNames;
                _matcherTankBrokenEffect = matcher;
            }

            return _matcherTankBrokenEffect;
        }
    }

    static Entitas.IMatcher<GameEntity> _matcherTankCanFire;

    /// <summary>
    /// Presence test for TankCanFire. To select entities that lack it, chain NoneOf with this index
    /// onto another matcher instead.
    /// </summary>
    public static Entitas.IMatcher<GameEntity> TankCanFire {
        get {
            if (_matcherTankCanFire == null) {
                var matcher = (Entitas.Matcher<GameEntity>)Entitas.Matcher<GameEntity>.AllOf(GameComponentsLookup.TankCanFire);
                matcher.componentNames = GameComponentsLookup.componentNames;
                _matcherTankCanFire = matcher;
            }

            return _matcherTankCanFire;
        }
    }

    static Entitas.IMatcher<GameEntity> _matcherTank;

    /// <summary>
    /// Matches on Tank alone. The other Tank-prefixed matchers around it each read a different
    /// index.
    /// </summary>
    public static Entitas.IMatcher<GameEntity> Tank {
        get {
            if (_matcherTank == null) {
                var matcher = (Entitas.Matcher<GameEntity>)Entitas.Matcher<GameEntity>.AllOf(GameComponentsLookup.Tank);
                matcher.componentNames = GameComponentsLookup.componentNames;
                _matcherTank = matcher;
            }

            return _matcherTank;
        }
    }

    static Entitas.IMatcher<GameEntity> _matcherTankLockArea;

    /// <summary>
    /// TankLockArea, TankLock, TankLockDist, TankLocked and TankLockTimer are five separate
    /// indices, and this matcher tests only the first.
    /// </summary>
    public static Entitas.IMatcher<GameEntity> TankLockArea {
        get {
            if (_matcherTankLockArea == null) {
                var matcher = (Entitas.Matcher<GameEntity>)Entitas.Matcher<GameEntity>.AllOf(GameComponentsLookup.TankLockArea);
                matcher.componentNames = GameComponentsLookup.componentNames;
                _matcherTankLockArea = matcher;
            }

            return _matcherTankLockArea;
        }
    }

    static Entitas.IMatcher<GameEntity> _matcherTankLock;

    /// <summary>
    /// Matches TankLock. TankLocked is a different index despite the similar name.
    /// </summary>
    public static Entitas.IMatcher<GameEntity> TankLock {
        get {
            if (_matcherTankLock == null) {
                var matcher = (Entitas.Matcher<GameEntity>)Entitas.Matcher<GameEntity>.AllOf(GameComponentsLookup.TankLock);
                matcher.componentNames = GameComponentsLookup.componentNames;
                _matcherTankLock = matcher;
            }

            return _matcherTankLock;
        }
    }

    static Entitas.IMatcher<GameEntity> _matcherTankLockDist;

    /// <summary>
    /// Lazily created from TankLockDist and stored for reuse.
    /// </summary>
    public static Entitas.IMatcher<GameEntity> TankLockDist {
        get {
            if (_matcherTankLockDist == null) {
                var matcher = (Entitas.Matcher<GameEntity>)Entitas.Matcher<GameEntity>.AllOf(GameComponentsLookup.TankLockDist);
                matcher.componentNames = GameComponentsLookup.componentNames;
                _matcherTankLockDist = matcher;
            }

            return _matcherTankLockDist;
        }
    }

    static Entitas.IMatcher<GameEntity> _matcherTankLocked;

    /// <summary>
    /// Matches entities holding TankLocked. It does not require TankLock.
    /// </summary>
    public static Entitas.IMatcher<GameEntity> TankLocked {
        get {
            if (_matcherTankLocked == null) {
                var matcher = (Entitas.Matcher<GameEntity>)Entitas.Matcher<GameEntity>.AllOf(GameComponentsLookup.TankLocked);
                matcher.componentNames = GameComponentsLookup.componentNames;
                _matcherTankLocked = matcher;
            }

            return _matcherTankLocked;
        }
    }

    static Entitas.IMatcher<GameEntity> _matcherTankLockTimer;

    /// <summary>
    /// Presence-only test for TankLockTimer, whatever it holds.
    /// </summary>
    public static Entitas.IMatcher<GameEntity> TankLockTimer {
        get {
            if (_matcherTankLockTimer == null) {
                var matcher = (Entitas.Matcher<GameEntity>)Entitas.Matcher<GameEntity>.AllOf(GameComponentsLookup.TankLockTimer);
                matcher.componentNames = GameComponentsLookup.componentNames;
                _matcherTankLockTimer = matcher;
            }

            return _matcherTankLockTimer;
        }
    }

    static Entitas.IMatcher<GameEntity> _matcherTankManualLock;

    /// <summary>
    /// Matches TankManualLock. An AnyOf with TankLock would match entities that carry either one.
    /// </summary>
    public static Entitas.IMatcher<GameEntity> TankManualLock {
        get {
            if (_matcherTankManualLock == null) {
                var matcher = (Entitas.Matcher<GameEntity>)Entitas.Matcher<GameEntity>.AllOf(GameComponentsLookup.TankManualLock);
                matcher.componentNames = GameComponentsLookup.componentNames;
                _matcherTankManualLock = matcher;
            }

            return _matcherTankManualLock;
        }
    }

    static Entitas.IMatcher<GameEntity> _matcherTankPower;

    /// <summary>
    /// Single-index matcher for TankPower, cached after its first build.
    /// </summary>
    public static Entitas.IMatcher<GameEntity> TankPower {
        get {
            if (_matcherTankPower == null) {
                var matcher = (Entitas.Matcher<GameEntity>)Entitas.Matcher<GameEntity>.AllOf(GameComponentsLookup.TankPower);
                matcher.componentNames = GameComponentsLookup.componentNames;
                _matcherTankPower = matcher;
            }

            return _matcherTankPower;
        }
    }

    static Entitas.IMatcher<GameEntity> _matcherTankSkinID;

    /// <summary>
    /// Matches any entity holding TankSkinID, whatever value it stores.
    /// </summary>
    public static Entitas.IMatcher<GameEntity> TankSkinID {
        get {
            if (_matcherTankSkinID == null) {
                var matcher = (Entitas.Matcher<GameEntity>)Entitas.Matcher<GameEntity>.AllOf(GameComponentsLookup.TankSkinID);
                matcher.componentNames = GameComponentsLookup.componentNames;
                _matcherTankSkinID = matcher;
            }

            return _matcherTankSkinID;
        }
    }

    static Entitas.IMatcher<GameEntity> _matcherTargetPos;

    /// <summary>
    /// Matches TargetPos. Position is a separate index and is not required.
    /// </summary>
    public static Entitas.IMatcher<GameEntity> TargetPos {
        get {
            if (_matcherTargetPos == null) {
                var matcher = (Entitas.Matcher<GameEntity>)Entitas.Matcher<GameEntity>.AllOf(GameComponentsLookup.TargetPos);
                matcher.componentNames = GameComponentsLookup.componentNames;
                _matcherTargetPos = matcher;
            }

            return _matcherTargetPos;
        }
    }

    static Entitas.IMatcher<GameEntity> _matcherThrough;

    /// <summary>
    /// Built once over GameComponentsLookup.Through and shared by all callers.
    /// </summary>
    public static Entitas.IMatcher<GameEntity> Through {
        get {
            if (_matcherThrough == null) {
                var matcher = (Entitas.Matcher<GameEntity>)Entitas.Matcher<GameEntity>.AllOf(GameComponentsLookup.Through);
                matcher.componentNames = GameComponentsLookup.componentNames;
                _matcherThrough = matcher;
            }

            return _matcherThrough;
        }
    }

    static Entitas.IMatcher<GameEntity> _matcherUpdateHealth;

    /// <summary>
    /// Matches UpdateHealth. Neither Health nor CurrentHealth is required.
    /// </summary>
    public static Entitas.IMatcher<GameEntity> UpdateHealth {
        get {
            if (_matcherUpdateHealth == null) {
                var matcher = (Entitas.Matcher<GameEntity>)Entitas.Matcher<GameEntity>.AllOf(GameComponentsLookup.UpdateHealth);
                matcher.componentNames = GameComponentsLookup.componentNames;
                _matcherUpdateHealth = matcher;
            }

            return _matcherUpdateHealth;
        }
    }

    static Entitas.IMatcher<GameEntity> _matcherVelocity;

    /// <summary>
    /// Matches entities holding Velocity. Pair it with Position through AllOf to require both.
    /// </summary>
    public static Entitas.IMatcher<GameEntity> Velocity {
        get {
            if (_matcherVelocity == null) {
                var matcher = (Entitas.Matcher<GameEntity>)Entitas.Matcher<GameEntity>.AllOf(GameComponentsLookup.Velocity);
                matcher.componentNames = GameComponentsLookup.componentNames;
                _matcherVelocity = matcher;
            }

            return _matcherVelocity;
        }
    }

    static Entitas.IMatcher<GameEntity> _matcherXuliFireEffect;

    /// <summary>
    /// Starts with an upper-case X, unlike xuliFireShell below. Each follows its own lookup
    /// constant's casing, and C# treats the two spellings as unrelated names.
    /// </summary>
    public static Entitas.IMatcher<GameEntity> XuliFireEffect {
        get {
            if (_matcherXuliFireEffect == null) {
                var matcher = (Entitas.Matcher<GameEntity>)Entitas.Matcher<GameEntity>.AllOf(GameComponentsLookup.XuliFireEffect);
                matcher.componentNames = GameComponentsLookup.componentNames;
                _matcherXuliFireEffect = matcher;
            }

            return _matcherXuliFireEffect;
        }
    }

    static Entitas.IMatcher<GameEntity> _matcherxuliFireShell;

    /// <summary>
    /// The last of the single-index matchers, built and cached in the same lazy way as the rest.
    /// </summary>
    public static Entitas.IMatcher<GameEntity> xuliFireShell {
        get {
            if (_matcherxuliFireShell == null) {
                var matcher = (Entitas.Matcher<GameEntity>)Entitas.Matcher<GameEntity>.AllOf(GameComponentsLookup.xuliFireShell);
                matcher.componentNames = GameComponentsLookup.componentNames;
                _matcherxuliFireShell = matcher;
            }

            return _matcherxuliFireShell;
        }
    }

    /// <summary>
    /// Passes raw lookup indices to Matcher&lt;GameEntity&gt;.AllOf. An entity matches only if it
    /// has every listed index: AllOf(2, 7) matches an entity holding components 2, 7 and 9, but not
    /// one holding only 2. Unlike the properties above, this returns a new matcher on each call,
    /// and this method neither caches it nor sets componentNames on it.
    /// </summary>
    public static Entitas.IAllOfMatcher<GameEntity> AllOf(params int[] indices) {
        return Entitas.Matcher<GameEntity>.AllOf(indices);
    }

    /// <summary>
    /// Builds an all-of matcher from other matchers by merging their indices. For example,
    /// AllOf(GameMatcher.Tank, GameMatcher.Position) requires both components. Each call returns a
    /// new object, so a caller that wants one shared instance has to keep it.
    /// </summary>
    public static Entitas.IAllOfMatcher<GameEntity> AllOf(params Entitas.IMatcher<GameEntity>[] matchers) {
        return Entitas.Matcher<GameEntity>.AllOf(matchers);
    }

    /// <summary>
    /// Passes raw indices to AnyOf, where an entity matches if it has at least one listed index.
    /// AnyOf(2, 7) accepts an entity holding only 7 and rejects one holding neither.
    /// </summary>
    public static Entitas.IAnyOfMatcher<GameEntity> AnyOf(params int[] indices) {
        return Entitas.Matcher<GameEntity>.AnyOf(indices);
    }

    /// <summary>
    /// Builds an any-of matcher over the indices of the given matchers. For example,
    /// AnyOf(GameMatcher.Invincible, GameMatcher.InvincibleTime) accepts entities that have either
    /// one. Like the other three factories, it returns a new, uncached matcher on each call.
    /// </summary>
    public static Entitas.IAnyOfMatcher<GameEntity> AnyOf(params Entitas.IMatcher<GameEntity>[] matchers) {
        return Entitas.Matcher<GameEntity>.AnyOf(matchers);
    }
}
