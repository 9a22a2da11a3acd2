/*
 * Represents one board tile: its grid cell, kind and number, which sprites and text it shows for
 * that kind, and its DOTween motion. Callers set the fields or call Initialize, then
 * SetTileAppearance picks the visuals for a level. MoveTile slides the tile to the background tile
 * at [column, row] in GameData, plays the effect chosen by animType, and when the sequence ends it
 * reapplies the appearance with the cached forLevel. The static animDuration and scaleMultiplier
 * are shared by every tile.
 */
using DG.Tweening;
using UnityEngine;

public class GameTileController : MonoBehaviour {
    public Type                     type;
    public int                      row;
    public int                      column;
    public int                      value;
    /// <summary>
    /// Static, so one value times every tween of every tile in MoveTile and DestroyWallTile.
    /// </summary>
    public static float             animDuration = 0.25f;
    /// <summary>
    /// Scales the punch size in the DOPunchScale calls: the punch is the current localScale times
    /// this value.
    /// </summary>
    public static float             scaleMultiplier = 1f;
    public bool                     lockOpened;
    public bool                     mergeable;
    public AnimType                 animType;

    public SpriteRenderer           tileBase;
    public SpriteRenderer           iconLock;
    public SpriteRenderer           iconKey;
    public TextMesh                 textNumber;

    public SpriteRenderer           tileBackground;
    public SpriteRenderer           LevelIndicatorCircle;
    public TextMesh                 textWallLevelIndicator;

    /// <summary>
    /// Zero means no level has been set yet; the parameterless SetTileAppearance then fills it from
    /// GameData.
    /// </summary>
    private int forLevel = 0;
    private bool                    _lockMode = false;

    public enum Type {
        Empty, Movable, Wall, Lock
    }

    public enum AnimType {
        Nothing, MergePop, MergeDestroy, PopLock, PopKey
    }

    public GameTileController(int column, int row, Type type, int value) {
        this.type = type;
        this.column = column;
        this.row = row;
        this.value = value;
    }

    private void Start() {
        // Do nothing at this moment
    }

    public void Initialize(int column, int row, Type type, int value) {
        this.type = type;
        this.column = column;
        this.row = row;
        this.value = value;
    }

    /// <summary>
    /// Takes no arguments, so MoveTile can pass it straight to seq.OnComplete; it reuses the cached
    /// level once one is set.
    /// </summary>
    public void SetTileAppearance() {
        if (this.forLevel == 0) {
            // ForLevel not set, it's OK on new game, set with current level        
            this.forLevel = GameData.Instance.currentLevel;
        }
        SetTileAppearance(this.forLevel);
    }


    /// <summary>
    /// Only Lock tiles change colour; other types just store the flag. The colour comes from the
    /// cached forLevel, so the level should be set by SetTileAppearance first.
    /// </summary>
    public bool lockMode {
        set {
            _lockMode = value;
            if (type == Type.Lock) {
                // Handles only the lock mode off and on
                if (value == true) {
                    tileBase.color = Colors.colorLockReadyBackgroundForLevel(forLevel);
                } else {
                    tileBase.color = Colors.colorLockBackgroundForLevel(forLevel);
                }
            } 
        }
        get {
            return _lockMode;
        }
    }

    /// <summary>
    /// The switch has no Empty case, so an Empty tile keeps whatever objects and colours it already
    /// had; only the cached level changes.
    /// </summary>
    public void SetTileAppearance(int forLevel) {
        this.forLevel       = forLevel;
        switch (type) {
            case Type.Lock:
                iconLock.gameObject.SetActive(true);
                iconKey.gameObject.SetActive(false);
            
                tileBackground.gameObject.SetActive(true);
                tileBase.gameObject.SetActive(true);
                textNumber.gameObject.SetActive(true);
                textNumber.characterSize = GetCharsizeFor(value);
                textNumber.text = "" + value;


                textNumber.color = new Color32(255, 232, 150, 255);

                LevelIndicatorCircle.gameObject.SetActive(false);
                tileBackground.color = Colors.colorDoorForLevel(forLevel);
                tileBase.color = Colors.colorLockBackgroundForLevel(forLevel);
                break;
            case Type.Movable:
                iconLock.gameObject.SetActive(false);
                iconKey.gameObject.SetActive(true);
                
                tileBackground.gameObject.SetActive(false);
                tileBase.gameObject.SetActive(true);
                textNumber.gameObject.SetActive(true);
                textNumber.characterSize = GetCharsizeFor(value);
                textNumber.text = "" + value;

                textNumber.color = new Color32(50, 30, 30, 255);

                LevelIndicatorCircle.gameObject.SetActive(false);
                // Colour comes from the power-of-two step, not the level: value 8 gives log2 8 =
                // 3; value 12 gives about 3.58, truncated to 3.
                var stepNum = (int) Mathf.Log(value, 2);
                tileBase.color = Colors.tileColorValuesForLevel(stepNum);
                break;
            case Type.Wall:
                iconLock.gameObject.SetActive(false);
                iconKey.gameObject.SetActive(false);
                
                tileBackground.gameObject.SetActive(true);
                tileBase.gameObject.SetActive(false);
                textNumber.gameObject.SetActive(false);

                LevelIndicatorCircle.gameObject.SetActive(true);
                // Keeps the circle's current RGB and only sets its alpha to half.
                LevelIndicatorCircle.color = new Color(LevelIndicatorCircle.color.r, 
                    LevelIndicatorCircle.color.g, LevelIndicatorCircle.color.b, 0.5f);

                textWallLevelIndicator.text = "" + forLevel;
                tileBackground.color = Colors.colorDoorForLevel(forLevel);

                this.forLevel = forLevel;
                break;
        }
    }

    public void MoveTile() {
        // The X tween is not part of seq, so it runs alongside the Y tween; effects appended to
        // seq wait only for the Y move.
        Sequence seq = DOTween.Sequence();
        transform.DOMoveX(GameData.Instance.allBackgroundTilesMatrix[column, row].transform.position.x, animDuration);
        seq.Append(transform.DOMoveY(GameData.Instance.allBackgroundTilesMatrix[column, row].transform.position.y, animDuration));

        // After the move the tile shrinks to zero, then resets animType and goes to
        // GameUtils.PushToStack.
        if (animType == AnimType.MergeDestroy) {
            seq.Append(transform.DOScale(new Vector3(0f, 0f, 0f), animDuration).OnComplete(() => {
                animType = AnimType.Nothing;
                GameUtils.PushToStack(gameObject);
            }));
        }
        if (animType == AnimType.MergePop) {

            // Pulls the tile 3 units along negative z for the punch; SetOriginalPosition adds the
            // same 3 back, so the two calls must stay paired.
            SetFrontalPosition();
            AudioController.Instance.PlayTileMerge();
            seq.Append(transform.DOPunchScale(transform.localScale * scaleMultiplier, animDuration, 1, 1).OnComplete(() => {
                animType = AnimType.Nothing;
                SetOriginalPosition();
                
            }));

        }
        if (animType == AnimType.PopKey) {
            seq.Append(transform.DOScale(new Vector3(0f, 0f, 0f), animDuration).OnComplete(() => {
                animType = AnimType.Nothing;
                GameUtils.PushToStack(gameObject);
            }));
        }
        // This punch is not appended to seq, so it starts at once and plays during the move, with
        // elasticity 0.
        if (animType == AnimType.PopLock) {
            SetFrontalPosition();          
            transform.DOPunchScale(transform.localScale * scaleMultiplier, animDuration, 1, 0).OnComplete(() => {
                animType = AnimType.Nothing;
                SetOriginalPosition();
            });
        }
        
        // Reapplies the visuals after the move, so a tile whose value changed gets new text, size
        // and colour. This also runs for tiles already pushed to the stack.
        seq.OnComplete(SetTileAppearance);
        seq.Play();
    }

    /// <summary>
    /// DOTween.Complete first finishes pending tweens targeting the game object, then the scale is
    /// reset to Constants.tileScale before the fade starts.
    /// </summary>
    public void DestroyWallTile() {
        DOTween.Complete(gameObject, true);
        gameObject.transform.localScale = Constants.tileScale;
        textNumber.text = string.Empty;
        textWallLevelIndicator.text = string.Empty;

        tileBackground.DOFade(0.0f, animDuration);
        tileBase.DOFade(0.0f, animDuration);
        LevelIndicatorCircle.DOFade(0.0f, animDuration);
        
        SetFrontalPosition();            
        // A scale to the current size changes nothing visible; it only works as a timer
        // lasting as long as the fades.
        gameObject.transform.DOScale(gameObject.transform.localScale, animDuration)
            .OnComplete(() => {
                animType = AnimType.Nothing;
                SetOriginalPosition();
                GameUtils.PushToStack(gameObject);
            });
    }

    public void ResetProps() {
        mergeable = true;
    }

    private void SetFrontalPosition() {
        var position = transform.position;
        position.z                  -= 3f;
        transform.position   =  position;
    }

    private void SetOriginalPosition() {
        var position = transform.position;
        position.z += 3f;
        transform.position = position;
    }

    /// <summary>
    /// Shrinks the text as digits increase: 8 gives 1, 64 gives 0.8, 512 gives 0.6, 2048 gives 0.5.
    /// Negative values take the first branch.
    /// </summary>
    private float GetCharsizeFor(int value) {
        if (value < 10) {
            return 1f;
        }
        if (value < 100) {
            return 0.8f;
        }
        if (value < 1000)
        {
            return 0.6f;
        }
        return 0.5f;
    }
}
