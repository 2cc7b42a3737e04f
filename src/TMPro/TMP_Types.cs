/*
 * Declares text rendering support types. These include enums for caret, overflow, masking, texture
 * mapping and vertex order, and small structs that record page bounds, sprite placement and parsed
 * tag attributes as indices and hashes. There are also interfaces for rebuildable text elements
 * and tween targets. Nothing here runs, and the structs carry positions into a text buffer rather
 * than substrings.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

namespace TMPro {

    public enum CaretPosition {
        None,
        Left,
        Right
    }

    public enum Compute_DistanceTransform_EventTypes {
        Processing,
        Completed
    }

    public interface ITextElement {
        Material sharedMaterial { get; }

        void Rebuild(CanvasUpdate update);

        int GetInstanceID();
    }

    /// <summary>
    /// Being internal, this interface can only be used within its own assembly.
    /// </summary>
    internal interface ITweenValue {
        void TweenValue(float floatPercentage);

        bool ignoreTimeScale { get; }

        float duration { get; }

        bool ValidTarget();
    }

    public enum MaskingOffsetMode {
        Percentage,
        Pixel
    }

    public enum MaskingTypes {
        MaskOff,
        MaskHard,
        MaskSoft
    }

    [Serializable]
    public struct TMP_FontWeights {
        public TMP_FontAsset regularTypeface;
        public TMP_FontAsset italicTypeface;
    }

    public struct TMP_PageInfo {
        public int firstCharacterIndex;
        public int lastCharacterIndex;
        public float ascender;
        public float baseLine;
        public float descender;
    }

    public struct TMP_SpriteInfo {
        public int spriteIndex;
        public int characterIndex;
        public int vertexIndex;
    }

    public enum TMP_TextElementType {
        Character,
        Sprite
    }

    public struct TagAttribute {
        public int startIndex;
        public int length;
        public int hashCode;
    }

    /// <summary>
    /// The values are distinct powers of two, so an XML_TagAttribute valueType can be tested with
    /// bitwise AND; None is zero.
    /// </summary>
    public enum TagType {
        None = 0,
        NumericalValue = 1,
        StringValue = 2,
        ColorValue = 4
    }

    public enum TagUnits {
        Pixels,
        FontUnits,
        Percentage
    }

    public enum TextOverflowModes {
        Overflow,
        Ellipsis,
        Masking,
        Truncate,
        ScrollRect,
        Page
    }

    /// <summary>
    /// Render is 255, which sets all bits of one byte; DontRender is zero.
    /// </summary>
    public enum TextRenderFlags {
        DontRender = 0,
        Render = 255
    }

    public enum TextureMappingOptions {
        Character,
        Line,
        Paragraph,
        MatchAspect
    }

    public enum VertexSortingOrder {
        Normal,
        Reverse,
        Depth
    }

    /// <summary>
    /// Stores a tag value as start index, length and decimal point index into the source text, plus
    /// name and value hashes, so tag matching can compare hashes.
    /// </summary>
    public struct XML_TagAttribute {
        public int nameHashCode;
        public TagType valueType;
        public int valueStartIndex;
        public int valueDecimalIndex;
        public int valueLength;
        public int valueHashCode;
    }
}
