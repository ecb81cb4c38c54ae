#region using

using System;
using System.Collections.Generic;
using System.Reflection;
using System.Reflection.Emit;
using System.Windows;
using Welbetor.IA.iPCS.Platform.View.Graphic.PersistencyExtension.CustomBinary.Configuration;
using Welbetor.IA.iPCS.Platform.View.Graphic.PersistencyExtension.CustomBinary.Exceptions;

#endregion

namespace Welbetor.IA.iPCS.Platform.View.Graphic.PersistencyExtension.CustomBinary
{
    /// <summary>
    /// Type 管理クラス
    /// </summary>
    public static class TypeManager
    {
        #region デフォルトKnowType

        /// <summary>
        /// KnownTypeとTypeのマッピングリストを作成する
        /// </summary>
        /// <returns>
        /// Type[]の配列
        /// </returns>
        private static Type[] CreateKnownTypes()
        {
            Type[] tblTypes = new Type[KNOWNTYPE_COUNT];
            {
                tblTypes[(ushort)KnownType.NONE] = null;
                tblTypes[(ushort)KnownType.MICROSOFT_CANVAS] = typeof(System.Windows.Controls.Canvas);
                tblTypes[(ushort)KnownType.MICROSOFT_FORMS_USERCONTROL] = typeof(System.Windows.Forms.UserControl);
                tblTypes[(ushort)KnownType.MICROSOFT_IMAGE] = typeof(System.Windows.Controls.Image);
                tblTypes[(ushort)KnownType.MICROSOFT_MEDIA_BITMAPIMAGE] = typeof(System.Windows.Media.Imaging.BitmapImage);
                tblTypes[(ushort)KnownType.MICROSOFT_MEDIA_DRAWINGBRUSH] = typeof(System.Windows.Media.DrawingBrush);
                tblTypes[(ushort)KnownType.MICROSOFT_MEDIA_DRAWINGGROUP] = typeof(System.Windows.Media.DrawingGroup);
                tblTypes[(ushort)KnownType.MICROSOFT_MEDIA_GEOMETRY_DRAWING] = typeof(System.Windows.Media.GeometryDrawing);
                tblTypes[(ushort)KnownType.MICROSOFT_MEDIA_GEOMETRY_GROUP] = typeof(System.Windows.Media.GeometryGroup);
                tblTypes[(ushort)KnownType.MICROSOFT_MEDIA_GRADIENTSTOP] = typeof(System.Windows.Media.GradientStop);    
                tblTypes[(ushort)KnownType.MICROSOFT_MEDIA_IMAGEBRUSH] = typeof(System.Windows.Media.ImageBrush);
                tblTypes[(ushort)KnownType.MICROSOFT_MEDIA_LINEARGRADIENT_BRUSH] = typeof(System.Windows.Media.LinearGradientBrush);
                tblTypes[(ushort)KnownType.MICROSOFT_MEDIA_PATHGEOMETRY] = typeof(System.Windows.Media.PathGeometry);
                tblTypes[(ushort)KnownType.MICROSOFT_MEDIA_PEN] = typeof(System.Windows.Media.Pen);
                tblTypes[(ushort)KnownType.MICROSOFT_MEDIA_RADIALGRADIENT_BRUSH] = typeof(System.Windows.Media.RadialGradientBrush);
                tblTypes[(ushort)KnownType.MICROSOFT_MEDIA_ROTATETRANSFORM] = typeof(System.Windows.Media.RotateTransform);
                tblTypes[(ushort)KnownType.MICROSOFT_NULL_EXTENSION] = typeof(System.Windows.Markup.NullExtension);
                tblTypes[(ushort)KnownType.MICROSOFT_SYSTEM_PRI_BOOL] = typeof(System.Boolean);
                tblTypes[(ushort)KnownType.MICROSOFT_SYSTEM_PRI_BYTE] = typeof(System.Byte);
                tblTypes[(ushort)KnownType.MICROSOFT_SYSTEM_PRI_CHAR] = typeof(System.Char);
                tblTypes[(ushort)KnownType.MICROSOFT_SYSTEM_PRI_DOUBLE] = typeof(System.Double);
                tblTypes[(ushort)KnownType.MICROSOFT_SYSTEM_PRI_FLOAT] = typeof(System.Single);
                tblTypes[(ushort)KnownType.MICROSOFT_SYSTEM_PRI_INT] = typeof(System.Int32);
                tblTypes[(ushort)KnownType.MICROSOFT_SYSTEM_PRI_LONG] = typeof(System.Int64);
                tblTypes[(ushort)KnownType.MICROSOFT_SYSTEM_PRI_SHORT] = typeof(System.Int16);
                tblTypes[(ushort)KnownType.MICROSOFT_SYSTEM_PRI_STRING] = typeof(System.String);
                tblTypes[(ushort)KnownType.MICROSOFT_SYSTEM_PRI_UINT] = typeof(System.UInt32);
                tblTypes[(ushort)KnownType.MICROSOFT_SYSTEM_PRI_ULONG] = typeof(System.UInt64);
                tblTypes[(ushort)KnownType.MICROSOFT_SYSTEM_PRI_USHORT] = typeof(System.UInt16);
                tblTypes[(ushort)KnownType.MICROSOFT_SYSTEM_PRI_SBYTE] = typeof(System.SByte);
                tblTypes[(ushort)KnownType.MICROSOFT_SYSTEM_PRI_DATETIME] = typeof(System.DateTime);
                tblTypes[(ushort)KnownType.MICROSOFT_TEXTDECORATION] = typeof(System.Windows.TextDecoration);
                tblTypes[(ushort)KnownType.MICROSOFT_TEXTDECORATION_COLLECTION] = typeof(System.Windows.TextDecorationCollection);
                tblTypes[(ushort)KnownType.WELBETOR_BUILDER_CANVASLAYERS] = typeof(Welbetor.IA.iPCS.Platform.View.Graphic.Builder.Module.Layer.CanvasLayers);
                tblTypes[(ushort)KnownType.WELBETOR_BUILDER_GROUP_LINKEDPARTINFORMATION] = typeof(Welbetor.IA.iPCS.Platform.View.Graphic.Builder.Module.Designer.Group.LinkedPartInformation);
                tblTypes[(ushort)KnownType.WELBETOR_BUILDER_GROUPCOMPONENT] = typeof(Welbetor.IA.iPCS.Platform.View.Graphic.Builder.Designer.Component.GroupComponent);
                tblTypes[(ushort)KnownType.WELBETOR_BUILDER_LAYER] = typeof(Welbetor.IA.iPCS.Platform.View.Graphic.Builder.Module.Layer.Layer);
                tblTypes[(ushort)KnownType.WELBETOR_BUILDER_LAYERCOLLECTION] = typeof(Welbetor.IA.iPCS.Platform.View.Graphic.Builder.Module.Layer.LayerCollection);
                tblTypes[(ushort)KnownType.WELBETOR_BUILDER_WINDOWSFORMSHOSTEX] = typeof(Welbetor.IA.iPCS.Platform.View.Graphic.Builder.Designer.Component.WindowsFormsHostEx);
                tblTypes[(ushort)KnownType.WELBETOR_COMPONENT_AXISLABELS_INFORMATION] = typeof(Welbetor.IA.iPCS.Platform.View.Graphic.Components.Common.AxisLabelsInformation);
                tblTypes[(ushort)KnownType.WELBETOR_COMPONENT_BARGRAPH] = typeof(Welbetor.IA.iPCS.Platform.View.Graphic.Components.Controls.DomainControls.BarGraph);
                tblTypes[(ushort)KnownType.WELBETOR_COMPONENT_DATADEFINITION] = typeof(Welbetor.IA.iPCS.Platform.View.Graphic.Components.Common.Data.DataDefinition);
                tblTypes[(ushort)KnownType.WELBETOR_COMPONENT_IPCSARC] = typeof(Welbetor.IA.iPCS.Platform.View.Graphic.Components.Controls.BasicShapeControls.IPCSArc);
                tblTypes[(ushort)KnownType.WELBETOR_COMPONENT_IPCSCIRCLE] = typeof(Welbetor.IA.iPCS.Platform.View.Graphic.Components.Controls.BasicShapeControls.IPCSCircle);
                tblTypes[(ushort)KnownType.WELBETOR_COMPONENT_IPCSELLIPSE] = typeof(Welbetor.IA.iPCS.Platform.View.Graphic.Components.Controls.BasicShapeControls.IPCSEllipse);
                tblTypes[(ushort)KnownType.WELBETOR_COMPONENT_IPCSFILLAREA] = typeof(Welbetor.IA.iPCS.Platform.View.Graphic.Components.Controls.BasicShapeControls.IPCSFillArea);
                tblTypes[(ushort)KnownType.WELBETOR_COMPONENT_IPCSLINE] = typeof(Welbetor.IA.iPCS.Platform.View.Graphic.Components.Controls.BasicShapeControls.IPCSLine);
                tblTypes[(ushort)KnownType.WELBETOR_COMPONENT_IPCSMARKER] = typeof(Welbetor.IA.iPCS.Platform.View.Graphic.Components.Controls.BasicShapeControls.IPCSMarker);
                tblTypes[(ushort)KnownType.WELBETOR_COMPONENT_IPCSPENTOOL] = typeof(Welbetor.IA.iPCS.Platform.View.Graphic.Components.Controls.BasicShapeControls.IPCSPenTool);
                tblTypes[(ushort)KnownType.WELBETOR_COMPONENT_IPCSPOLYLINE] = typeof(Welbetor.IA.iPCS.Platform.View.Graphic.Components.Controls.BasicShapeControls.IPCSPolyLine);
                tblTypes[(ushort)KnownType.WELBETOR_COMPONENT_IPCSRECTANGLE] = typeof(Welbetor.IA.iPCS.Platform.View.Graphic.Components.Controls.BasicShapeControls.IPCSRectangle);
                tblTypes[(ushort)KnownType.WELBETOR_COMPONENT_IPCSSECTOR] = typeof(Welbetor.IA.iPCS.Platform.View.Graphic.Components.Controls.BasicShapeControls.IPCSSector);
                tblTypes[(ushort)KnownType.WELBETOR_COMPONENT_LINE_SEGMENT_GRAPH] = typeof(Welbetor.IA.iPCS.Platform.View.Graphic.Components.Controls.DomainControls.LineSegmentGraph);
                tblTypes[(ushort)KnownType.WELBETOR_COMPONENT_PROCESS_DATA_ARROW] = typeof(Welbetor.IA.iPCS.Platform.View.Graphic.Components.Controls.DomainControls.ProcessDataArrow);
                tblTypes[(ushort)KnownType.WELBETOR_COMPONENT_PROCESS_DATA_BAR] = typeof(Welbetor.IA.iPCS.Platform.View.Graphic.Components.Controls.DomainControls.ProcessDataBar);
                tblTypes[(ushort)KnownType.WELBETOR_COMPONENT_PROCESS_DATA_CHARACTER] = typeof(Welbetor.IA.iPCS.Platform.View.Graphic.Components.Controls.DomainControls.ProcessDataCharacter);
                tblTypes[(ushort)KnownType.WELBETOR_COMPONENT_PROCESS_DATA_CIRCLE] = typeof(Welbetor.IA.iPCS.Platform.View.Graphic.Components.Controls.DomainControls.ProcessDataCircle);
                tblTypes[(ushort)KnownType.WELBETOR_COMPONENT_PUSHBUTTON] = typeof(Welbetor.IA.iPCS.Platform.View.Graphic.Components.Controls.DomainControls.PushButton);
                tblTypes[(ushort)KnownType.WELBETOR_COMPONENT_RADARGRAPH] = typeof(Welbetor.IA.iPCS.Platform.View.Graphic.Components.Controls.DomainControls.RadarGraph);
                tblTypes[(ushort)KnownType.WELBETOR_COMPONENT_SERIES] = typeof(Welbetor.IA.iPCS.Platform.View.Graphic.Components.Common.Data.Series);
                tblTypes[(ushort)KnownType.WELBETOR_COMPONENT_SOFTKEY] = typeof(Welbetor.IA.iPCS.Platform.View.Graphic.Components.Controls.DomainControls.SoftKey);
                tblTypes[(ushort)KnownType.WELBETOR_COMPONENT_STEPGRAPH] = typeof(Welbetor.IA.iPCS.Platform.View.Graphic.Components.Controls.DomainControls.StepGraph);
                tblTypes[(ushort)KnownType.WELBETOR_COMPONENT_TEXT] = typeof(Welbetor.IA.iPCS.Platform.View.Graphic.Components.Controls.BasicShapeControls.Text);
                tblTypes[(ushort)KnownType.WELBETOR_COMPONENT_TOUCHTARGET] = typeof(Welbetor.IA.iPCS.Platform.View.Graphic.Components.Controls.DomainControls.TouchTarget);
                tblTypes[(ushort)KnownType.WELBETOR_COMPONENT_TWODIMENSION_GRAPH] = typeof(Welbetor.IA.iPCS.Platform.View.Graphic.Components.Controls.DomainControls.TwoDimensionGraph);
                tblTypes[(ushort)KnownType.WELBETOR_COMPONENT_TWODIMENSIONDATA] = typeof(Welbetor.IA.iPCS.Platform.View.Graphic.Components.Common.Data.TwoDimensionData);
                tblTypes[(ushort)KnownType.WELBETOR_COMPONENT_USERDEFINED_LINESEGMENT_GRAPH] = typeof(Welbetor.IA.iPCS.Platform.View.Graphic.Components.Controls.DomainControls.UserDefinedLineSegmentGraph);
                tblTypes[(ushort)KnownType.WELBETOR_DATALINK_ACTIONTYPELIST] = typeof(Welbetor.IA.iPCS.Platform.View.Graphic.DataLink.DataModel.ActionTypeList);
                tblTypes[(ushort)KnownType.WELBETOR_DATALINK_BLINKING] = typeof(Welbetor.IA.iPCS.Platform.View.Graphic.DataLink.DataModel.Blinking);
                tblTypes[(ushort)KnownType.WELBETOR_DATALINK_COLORCHANGE] = typeof(Welbetor.IA.iPCS.Platform.View.Graphic.DataLink.DataModel.ColorChange);
                tblTypes[(ushort)KnownType.WELBETOR_DATALINK_CONDITION] = typeof(Welbetor.IA.iPCS.Platform.View.Graphic.DataLink.DataModel.Condition);
                tblTypes[(ushort)KnownType.WELBETOR_DATALINK_CONDITIONLIST] = typeof(Welbetor.IA.iPCS.Platform.View.Graphic.DataLink.DataModel.ConditionsList);
                tblTypes[(ushort)KnownType.WELBETOR_DATALINK_DATALINKCOMPONENT] = typeof(Welbetor.IA.iPCS.Platform.View.Graphic.DataLink.DataLinkComponent);
                tblTypes[(ushort)KnownType.WELBETOR_DATALINK_DATALINKLIST] = typeof(Welbetor.IA.iPCS.Platform.View.Graphic.DataLink.DataModel.DataLinkList);
                tblTypes[(ushort)KnownType.WELBETOR_DATALINK_DATALINKMODIFIER] = typeof(Welbetor.IA.iPCS.Platform.View.Graphic.DataLink.DataModel.DataLinkModifier);
                tblTypes[(ushort)KnownType.WELBETOR_DATALINK_DATALINKMODIFIERS] = typeof(Welbetor.IA.iPCS.Platform.View.Graphic.DataLink.DataModel.DataLinkModifiers);
                tblTypes[(ushort)KnownType.WELBETOR_DATALINK_MODIFIER] = typeof(Welbetor.IA.iPCS.Platform.View.Graphic.DataLink.DataModel.Modifier);
                tblTypes[(ushort)KnownType.WELBETOR_DATALINK_SET] = typeof(Welbetor.IA.iPCS.Platform.View.Graphic.DataLink.DataModel.Set);
                tblTypes[(ushort)KnownType.WELBETOR_DATALINK_SIMPLEDATALINK] = typeof(Welbetor.IA.iPCS.Platform.View.Graphic.DataLink.DataModel.SimpleDataLink);
                tblTypes[(ushort)KnownType.WELBETOR_FUNCTIONLINK_COMMAND_PARAMETER] = typeof(Welbetor.IA.iPCS.Platform.View.Graphic.FunctionLink.Control.FunctionLinkControlCommandParameter);
                tblTypes[(ushort)KnownType.WELBETOR_FUNCTIONLINK_COMPONENT] = typeof(Welbetor.IA.iPCS.Platform.View.Graphic.FunctionLink.FunctionLinkComponent);
                tblTypes[(ushort)KnownType.WELBETOR_FUNCTIONLINK_CONTROL] = typeof(Welbetor.IA.iPCS.Platform.View.Graphic.FunctionLink.Control.FunctionLinkControl);
                tblTypes[(ushort)KnownType.WELBETOR_FUNCTIONLINK_CONTROL_WINDOWLINK_GRAPHICFILECOMMANDSOURCE] = typeof(Welbetor.IA.iPCS.Platform.View.Graphic.FunctionLink.Control.WindowLink.GraphicFileCommandSource);
                tblTypes[(ushort)KnownType.WELBETOR_FUNCTIONLINK_CONTROL_WINDOWLINK_GRAPHICFILECOMMANDSOURCE_COLLECTION] = typeof(Welbetor.IA.iPCS.Platform.View.Graphic.FunctionLink.Control.WindowLink.GraphicFileCommandSourceCollection);
                tblTypes[(ushort)KnownType.WELBETOR_GENERICNAME_BINDINGSET] = typeof(Welbetor.IA.iPCS.Platform.View.Graphic.GenericName.BindingSet);
                tblTypes[(ushort)KnownType.WELBETOR_GENERICNAME_BINDINGSETLIST] = typeof(Welbetor.IA.iPCS.Platform.View.Graphic.GenericName.Common.BindingSetList);
                tblTypes[(ushort)KnownType.WELBETOR_GENERICNAME_GENERICNAME] = typeof(Welbetor.IA.iPCS.Platform.View.Graphic.GenericName.GenericName);
                tblTypes[(ushort)KnownType.WELBETOR_GENERICNAME_GENERICNAMECOMPONENT] = typeof(Welbetor.IA.iPCS.Platform.View.Graphic.GenericName.GenericNameComponent);
                tblTypes[(ushort)KnownType.WELBETOR_GENERICNAME_GNBINDING] = typeof(Welbetor.IA.iPCS.Platform.View.Graphic.GenericName.GNBinding);
                tblTypes[(ushort)KnownType.WELBETOR_GENERICNAME_GNBINDINGLIST] = typeof(Welbetor.IA.iPCS.Platform.View.Graphic.GenericName.Common.GNBindingList);

                #region Appended types

                tblTypes[(ushort)KnownType.MICROSOFT_MEDIA_RECTANGLE_GEOMETRY] = typeof(System.Windows.Media.RectangleGeometry);
                tblTypes[(ushort)KnownType.WELBETOR_DATALINK_ADVANCEDATALINK] = typeof(Welbetor.IA.iPCS.Platform.View.Graphic.DataLink.DataModel.AdvanceDataLink);
                tblTypes[(ushort)KnownType.WELBETOR_DATALINK_DATALINK] = typeof(Welbetor.IA.iPCS.Platform.View.Graphic.DataLink.DataModel.DataLink);
                tblTypes[(ushort)KnownType.WELBETOR_DATALINK_DATALINK_GROUP] = typeof(Welbetor.IA.iPCS.Platform.View.Graphic.DataLink.DataModel.DataLinkGroup);
                tblTypes[(ushort)KnownType.WELBETOR_DATALINK_INVERTCOLOR] = typeof(Welbetor.IA.iPCS.Platform.View.Graphic.DataLink.DataModel.InvertColor);
                tblTypes[(ushort)KnownType.WELBETOR_DATALINK_REPLACEFILE] = typeof(Welbetor.IA.iPCS.Platform.View.Graphic.DataLink.DataModel.ReplaceFile);
                tblTypes[(ushort)KnownType.WELBETOR_DATALINK_REPLACETEXT] = typeof(Welbetor.IA.iPCS.Platform.View.Graphic.DataLink.DataModel.ReplaceText);
                tblTypes[(ushort)KnownType.MICROSOFT_MEDIA_FONT_FAMILY] = typeof(System.Windows.Media.FontFamily);
                tblTypes[(ushort)KnownType.MICROSOFT_WINDOWS_POINT] = typeof(System.Windows.Point);
                tblTypes[(ushort)KnownType.MICROSOFT_MEDIA_POINT_COLLECTION] = typeof(System.Windows.Media.PointCollection);
                tblTypes[(ushort)KnownType.MICROSOFT_MEDIA_TEXTEFFECT_COLLECTION] = typeof(System.Windows.Media.TextEffectCollection);
                tblTypes[(ushort)KnownType.WELBETOR_COMPONENT_DATACOLLECTION_SERIES] = typeof(Welbetor.IA.iPCS.Platform.View.Graphic.Components.Common.Data.DataCollectionSeries);
                tblTypes[(ushort)KnownType.WELBETOR_COMPONENT_DATACOLLECTION_TWODIMENSION_DATA] = typeof(Welbetor.IA.iPCS.Platform.View.Graphic.Components.Common.Data.DataCollectionTwoDimensionData);
                tblTypes[(ushort)KnownType.WELBETOR_COMPONENT_DATACOLLECTION_AXISINFORMATION] = typeof(Welbetor.IA.iPCS.Platform.View.Graphic.Components.Common.Data.DataCollectionAxisInformation);
                tblTypes[(ushort)KnownType.WELBETOR_COMPONENT_DOMAINCONTROLS_DATACOLLECTION_PUSHBUTTON] = typeof(Welbetor.IA.iPCS.Platform.View.Graphic.Components.Controls.DomainControls.DataCollectionPushButton);
                tblTypes[(ushort)KnownType.MICROSOFT_MEDIA_SOLIDCOLORBRUSH] = typeof(System.Windows.Media.SolidColorBrush);
                tblTypes[(ushort)KnownType.MICROSOFT_MEDIA_DROPSHADOWBITMAP_EFFECT] = typeof(System.Windows.Media.Effects.DropShadowBitmapEffect);

                #endregion

            }

            return tblTypes;
        }
        #endregion

        #region 変数

        /// <summary>
        /// 標準KnownTypeのリスト（順序はKnownTypeに依存します）
        /// </summary>
        private static Type[] knownTypes = CreateKnownTypes();

        /// <summary>
        /// KnownType Cacheのリスト
        /// </summary>
        private static Dictionary<Type, KnownType> knownTypeCache = new Dictionary<Type, KnownType>();

        /// <summary>
        /// ロック用オブジェクト
        /// </summary>
        private static readonly object knownTypeCacheLock = new object();


        /// <summary>
        /// コンストラクタリスト
        /// </summary>
        private static Dictionary<Type, Ctor> ctorCache = new Dictionary<Type, Ctor>();

        /// <summary>
        /// ロック用オブジェクト
        /// </summary>
        private static readonly object ctorCacheLock = new object();

        /// <summary>
        /// ユーザー定義クラスのインスタンスを発行する。 
        /// </summary>
        private static ICreateObject objectFactory = GetCreateObjectFactory();

        #endregion

        #region プロパティ

        /// <summary>
        /// Type識別用のUINT16の最小値
        /// </summary>
        public const UInt16 KNOWNTYPE_LOWER = 1;

        /// <summary>
        /// Type識別用のUINT16の最大値
        /// </summary>
        public const UInt16 KNOWNTYPE_UPPER = (UInt16)Int16.MaxValue;

        /// <summary>
        /// Type識別用のUINT16の総数
        /// </summary>
        public const UInt16 KNOWNTYPE_COUNT = 113;

        #endregion

        #region メソッド

        /// <summary>
        /// 引数のTypeが識別用番号として定義されるかどうか
        /// </summary>
        /// <param name="typeId">識別番号</param>
        /// <returns>
        ///   <c>true</c> 引数のTypeが識別用番号として定義される時; otherwise, <c>false</c>.
        /// </returns>
        public static bool IsKnownType(UInt16 typeId)
        {
            return typeId <= KNOWNTYPE_UPPER && typeId != (UInt16)KnownType.NONE;
        }

        /// <summary>
        /// 引数のTypeから、識別番号KnownType を返します
        /// </summary>
        /// <param name="type">チェック用Type</param>
        /// <returns>型の定義</returns>
        public static KnownType GetKnownType(Type type)
        {
            KnownType result = KnownType.NONE;
            lock (knownTypeCacheLock)
            {
                if (knownTypeCache.ContainsKey(type))
                {
                    result = knownTypeCache[type];
                }
                else
                {
                    result = GetInternalKnownType(type);
                    if (!knownTypeCache.ContainsKey(type))
                    {
                        knownTypeCache.Add(type, result);
                    }
                }
            }

            return result;
        }
        /// <summary>
        /// 引数のTypeから、識別番号KnownType を返します
        /// </summary>
        /// <param name="type">チェック用Type</param>
        /// <returns>型の定義</returns>
        private static KnownType GetInternalKnownType(Type type)
        {

            for (int i = 0; i < KNOWNTYPE_COUNT; ++i)
            {
                if (knownTypes[i] == type)
                {
                    return (KnownType)i;
                }
            }

            return KnownType.NONE;
        }
        /// <summary>
        ///指定したTypeのInstanceを作成するCtorのデリゲートを作成する
        /// </summary>
        /// <param name="objectType">指定したType</param>
        /// <returns>作成されたデリゲート</returns>
        public static Ctor CreateConstructor(Type objectType)
        {
            Ctor result = null;
            lock (ctorCacheLock)
            {
                if (ctorCache.ContainsKey(objectType))
                {
                    result = ctorCache[objectType];
                }
                else
                {
                    ConstructorInfo info = objectType.GetConstructor(new Type[0]);
                    //指定したTypeのConstructorInfoに基づいてDynamicMethodを作成する
                    DynamicMethod method = new DynamicMethod("CInfo", //method名称
                        objectType, //インスタンス化したObjectの戻り値
                        new Type[0], //メソッドの引数
                        typeof(Ctor).Module //DynamicMethodとアッしションは関連付けう
                    );

                    ILGenerator ilgen = method.GetILGenerator();

                    //指定したクラスをインスタンス化するIL文を発行
                    ilgen.Emit(OpCodes.Newobj, info);
                    ilgen.Emit(OpCodes.Ret);
                    result = (Ctor)method.CreateDelegate(typeof(Ctor));
                    if (!ctorCache.ContainsKey(objectType))
                    {
                        ctorCache.Add(objectType, result);
                    }
                    else
                    {
                        result = ctorCache[objectType];
                    }

                }
            }
            return result;
        }

        /// <summary>
        /// 指定したIdがプリミティブかどうか
        /// </summary>
        /// <param name="id">指定したId</param>
        /// <returns>プリミティブかどうか</returns>
        public static bool IsPrimitive(UInt16 id)
        {
            return id >= (UInt16)KnownType.MICROSOFT_SYSTEM_PRI_STRING && id <= (UInt16)KnownType.MICROSOFT_SYSTEM_PRI_DATETIME;
        }


        /// <summary>
        /// 指定したKnownTypeのクラスを作成する
        /// </summary>
        /// <param name="typeId">指定したKnownType</param>
        /// <returns>作成されたInstance</returns>
        public static object CreateKnownTypes(KnownType typeId)
        {
            switch (typeId)
            {
                #region 各Controlのインスタンス
                case KnownType.MICROSOFT_CANVAS:
                    return new System.Windows.Controls.Canvas();

                case KnownType.MICROSOFT_FORMS_USERCONTROL:
                    return new System.Windows.Forms.UserControl();

                case KnownType.MICROSOFT_IMAGE:
                    return new System.Windows.Controls.Image();

                case KnownType.MICROSOFT_MEDIA_BITMAPIMAGE:
                    return new System.Windows.Media.Imaging.BitmapImage();

                case KnownType.MICROSOFT_MEDIA_DRAWINGBRUSH:
                    return new System.Windows.Media.DrawingBrush();

                case KnownType.MICROSOFT_MEDIA_DRAWINGGROUP:
                    return new System.Windows.Media.DrawingGroup();

                case KnownType.MICROSOFT_MEDIA_GEOMETRY_DRAWING:
                    return new System.Windows.Media.GeometryDrawing();

                case KnownType.MICROSOFT_MEDIA_GEOMETRY_GROUP:
                    return new System.Windows.Media.GeometryGroup();

                case KnownType.MICROSOFT_MEDIA_GRADIENTSTOP:
                    return new System.Windows.Media.GradientStop();

                case KnownType.MICROSOFT_MEDIA_IMAGEBRUSH:
                    return new System.Windows.Media.ImageBrush();

                case KnownType.MICROSOFT_MEDIA_LINEARGRADIENT_BRUSH:
                    return new System.Windows.Media.LinearGradientBrush();

                case KnownType.MICROSOFT_MEDIA_PATHGEOMETRY:
                    return new System.Windows.Media.PathGeometry();

                case KnownType.MICROSOFT_MEDIA_PEN:
                    return new System.Windows.Media.Pen();

                case KnownType.MICROSOFT_MEDIA_RADIALGRADIENT_BRUSH:
                    return new System.Windows.Media.RadialGradientBrush();

                case KnownType.MICROSOFT_MEDIA_ROTATETRANSFORM:
                    return new System.Windows.Media.RotateTransform();
                case KnownType.MICROSOFT_NULL_EXTENSION:
                    return new System.Windows.Markup.NullExtension();
                #endregion

                #region プレミティブ

                case KnownType.MICROSOFT_SYSTEM_PRI_BOOL:
                    return false;

                case KnownType.MICROSOFT_SYSTEM_PRI_BYTE:
                    return (Byte)0;

                case KnownType.MICROSOFT_SYSTEM_PRI_CHAR:
                    return '\0';

                case KnownType.MICROSOFT_SYSTEM_PRI_DOUBLE:
                    return 0.0;

                case KnownType.MICROSOFT_SYSTEM_PRI_FLOAT:
                    return (float)0;

                case KnownType.MICROSOFT_SYSTEM_PRI_INT:
                    return 0;

                case KnownType.MICROSOFT_SYSTEM_PRI_LONG:
                    return (Int64)0;

                case KnownType.MICROSOFT_SYSTEM_PRI_SHORT:
                    return (Int16)0;

                case KnownType.MICROSOFT_SYSTEM_PRI_STRING:
                    return String.Empty;

                case KnownType.MICROSOFT_SYSTEM_PRI_UINT:
                    return (UInt32)0;

                case KnownType.MICROSOFT_SYSTEM_PRI_ULONG:
                    return (UInt64)0;

                case KnownType.MICROSOFT_SYSTEM_PRI_USHORT:
                    return (UInt16)0;
                case KnownType.MICROSOFT_SYSTEM_PRI_SBYTE:
                    return (SByte)0;

                case KnownType.MICROSOFT_SYSTEM_PRI_DATETIME:
                    return new DateTime();

                #endregion

                #region その他のインスタンス

                case KnownType.MICROSOFT_TEXTDECORATION:
                    return new System.Windows.TextDecoration();

                case KnownType.MICROSOFT_TEXTDECORATION_COLLECTION:
                    return new System.Windows.TextDecorationCollection();

                case KnownType.WELBETOR_BUILDER_CANVASLAYERS:
                    return new Welbetor.IA.iPCS.Platform.View.Graphic.Builder.Module.Layer.CanvasLayers();

                case KnownType.WELBETOR_BUILDER_GROUP_LINKEDPARTINFORMATION:
                    return new Welbetor.IA.iPCS.Platform.View.Graphic.Builder.Module.Designer.Group.LinkedPartInformation();

                case KnownType.WELBETOR_BUILDER_GROUPCOMPONENT:
                    return new Welbetor.IA.iPCS.Platform.View.Graphic.Builder.Designer.Component.GroupComponent();

                case KnownType.WELBETOR_BUILDER_LAYER:
                    return new Welbetor.IA.iPCS.Platform.View.Graphic.Builder.Module.Layer.Layer();

                case KnownType.WELBETOR_BUILDER_LAYERCOLLECTION:
                    return new Welbetor.IA.iPCS.Platform.View.Graphic.Builder.Module.Layer.LayerCollection();

                case KnownType.WELBETOR_BUILDER_WINDOWSFORMSHOSTEX:
                    return new Welbetor.IA.iPCS.Platform.View.Graphic.Builder.Designer.Component.WindowsFormsHostEx();

                case KnownType.WELBETOR_COMPONENT_AXISLABELS_INFORMATION:
                    return new Welbetor.IA.iPCS.Platform.View.Graphic.Components.Common.AxisLabelsInformation();

                case KnownType.WELBETOR_COMPONENT_BARGRAPH:
                    return new Welbetor.IA.iPCS.Platform.View.Graphic.Components.Controls.DomainControls.BarGraph();

                case KnownType.WELBETOR_COMPONENT_DATADEFINITION:
                    return new Welbetor.IA.iPCS.Platform.View.Graphic.Components.Common.Data.DataDefinition();

                case KnownType.WELBETOR_COMPONENT_IPCSARC:
                    return new Welbetor.IA.iPCS.Platform.View.Graphic.Components.Controls.BasicShapeControls.IPCSArc();

                case KnownType.WELBETOR_COMPONENT_IPCSCIRCLE:
                    return new Welbetor.IA.iPCS.Platform.View.Graphic.Components.Controls.BasicShapeControls.IPCSCircle();

                case KnownType.WELBETOR_COMPONENT_IPCSELLIPSE:
                    return new Welbetor.IA.iPCS.Platform.View.Graphic.Components.Controls.BasicShapeControls.IPCSEllipse();

                case KnownType.WELBETOR_COMPONENT_IPCSFILLAREA:
                    return new Welbetor.IA.iPCS.Platform.View.Graphic.Components.Controls.BasicShapeControls.IPCSFillArea();

                case KnownType.WELBETOR_COMPONENT_IPCSLINE:
                    return new Welbetor.IA.iPCS.Platform.View.Graphic.Components.Controls.BasicShapeControls.IPCSLine();

                case KnownType.WELBETOR_COMPONENT_IPCSMARKER:
                    return new Welbetor.IA.iPCS.Platform.View.Graphic.Components.Controls.BasicShapeControls.IPCSMarker();

                case KnownType.WELBETOR_COMPONENT_IPCSPENTOOL:
                    return new Welbetor.IA.iPCS.Platform.View.Graphic.Components.Controls.BasicShapeControls.IPCSPenTool();

                case KnownType.WELBETOR_COMPONENT_IPCSPOLYLINE:
                    return new Welbetor.IA.iPCS.Platform.View.Graphic.Components.Controls.BasicShapeControls.IPCSPolyLine();

                case KnownType.WELBETOR_COMPONENT_IPCSRECTANGLE:
                    return new Welbetor.IA.iPCS.Platform.View.Graphic.Components.Controls.BasicShapeControls.IPCSRectangle();

                case KnownType.WELBETOR_COMPONENT_IPCSSECTOR:
                    return new Welbetor.IA.iPCS.Platform.View.Graphic.Components.Controls.BasicShapeControls.IPCSSector();

                case KnownType.WELBETOR_COMPONENT_LINE_SEGMENT_GRAPH:
                    return new Welbetor.IA.iPCS.Platform.View.Graphic.Components.Controls.DomainControls.LineSegmentGraph();

                case KnownType.WELBETOR_COMPONENT_PROCESS_DATA_ARROW:
                    return new Welbetor.IA.iPCS.Platform.View.Graphic.Components.Controls.DomainControls.ProcessDataArrow();

                case KnownType.WELBETOR_COMPONENT_PROCESS_DATA_BAR:
                    return new Welbetor.IA.iPCS.Platform.View.Graphic.Components.Controls.DomainControls.ProcessDataBar();

                case KnownType.WELBETOR_COMPONENT_PROCESS_DATA_CHARACTER:
                    return new Welbetor.IA.iPCS.Platform.View.Graphic.Components.Controls.DomainControls.ProcessDataCharacter();

                case KnownType.WELBETOR_COMPONENT_PROCESS_DATA_CIRCLE:
                    return new Welbetor.IA.iPCS.Platform.View.Graphic.Components.Controls.DomainControls.ProcessDataCircle();

                case KnownType.WELBETOR_COMPONENT_PUSHBUTTON:
                    return new Welbetor.IA.iPCS.Platform.View.Graphic.Components.Controls.DomainControls.PushButton();

                case KnownType.WELBETOR_COMPONENT_RADARGRAPH:
                    return new Welbetor.IA.iPCS.Platform.View.Graphic.Components.Controls.DomainControls.RadarGraph();

                case KnownType.WELBETOR_COMPONENT_SERIES:
                    return new Welbetor.IA.iPCS.Platform.View.Graphic.Components.Common.Data.Series();

                case KnownType.WELBETOR_COMPONENT_SOFTKEY:
                    return new Welbetor.IA.iPCS.Platform.View.Graphic.Components.Controls.DomainControls.SoftKey();

                case KnownType.WELBETOR_COMPONENT_STEPGRAPH:
                    return new Welbetor.IA.iPCS.Platform.View.Graphic.Components.Controls.DomainControls.StepGraph();

                case KnownType.WELBETOR_COMPONENT_TEXT:
                    return new Welbetor.IA.iPCS.Platform.View.Graphic.Components.Controls.BasicShapeControls.Text();

                case KnownType.WELBETOR_COMPONENT_TOUCHTARGET:
                    return new Welbetor.IA.iPCS.Platform.View.Graphic.Components.Controls.DomainControls.TouchTarget();

                case KnownType.WELBETOR_COMPONENT_TWODIMENSION_GRAPH:
                    return new Welbetor.IA.iPCS.Platform.View.Graphic.Components.Controls.DomainControls.TwoDimensionGraph();

                case KnownType.WELBETOR_COMPONENT_TWODIMENSIONDATA:
                    return new Welbetor.IA.iPCS.Platform.View.Graphic.Components.Common.Data.TwoDimensionData();

                case KnownType.WELBETOR_COMPONENT_USERDEFINED_LINESEGMENT_GRAPH:
                    return new Welbetor.IA.iPCS.Platform.View.Graphic.Components.Controls.DomainControls.UserDefinedLineSegmentGraph();

                case KnownType.WELBETOR_DATALINK_ACTIONTYPELIST:
                    return new Welbetor.IA.iPCS.Platform.View.Graphic.DataLink.DataModel.ActionTypeList();

                case KnownType.WELBETOR_DATALINK_BLINKING:
                    return new Welbetor.IA.iPCS.Platform.View.Graphic.DataLink.DataModel.Blinking();

                case KnownType.WELBETOR_DATALINK_COLORCHANGE:
                    return new Welbetor.IA.iPCS.Platform.View.Graphic.DataLink.DataModel.ColorChange();

                case KnownType.WELBETOR_DATALINK_CONDITION:
                    return new Welbetor.IA.iPCS.Platform.View.Graphic.DataLink.DataModel.Condition();

                case KnownType.WELBETOR_DATALINK_CONDITIONLIST:
                    return new Welbetor.IA.iPCS.Platform.View.Graphic.DataLink.DataModel.ConditionsList();

                case KnownType.WELBETOR_DATALINK_DATALINKCOMPONENT:
                    return new Welbetor.IA.iPCS.Platform.View.Graphic.DataLink.DataLinkComponent();

                case KnownType.WELBETOR_DATALINK_DATALINKLIST:
                    return new Welbetor.IA.iPCS.Platform.View.Graphic.DataLink.DataModel.DataLinkList();

                case KnownType.WELBETOR_DATALINK_DATALINKMODIFIER:
                    return new Welbetor.IA.iPCS.Platform.View.Graphic.DataLink.DataModel.DataLinkModifier();

                case KnownType.WELBETOR_DATALINK_DATALINKMODIFIERS:
                    return new Welbetor.IA.iPCS.Platform.View.Graphic.DataLink.DataModel.DataLinkModifiers();

                case KnownType.WELBETOR_DATALINK_MODIFIER:
                    return new Welbetor.IA.iPCS.Platform.View.Graphic.DataLink.DataModel.Modifier();

                case KnownType.WELBETOR_DATALINK_SET:
                    return new Welbetor.IA.iPCS.Platform.View.Graphic.DataLink.DataModel.Set();

                case KnownType.WELBETOR_DATALINK_SIMPLEDATALINK:
                    return new Welbetor.IA.iPCS.Platform.View.Graphic.DataLink.DataModel.SimpleDataLink();

                case KnownType.WELBETOR_FUNCTIONLINK_COMMAND_PARAMETER:
                    return new Welbetor.IA.iPCS.Platform.View.Graphic.FunctionLink.Control.FunctionLinkControlCommandParameter();

                case KnownType.WELBETOR_FUNCTIONLINK_COMPONENT:
                    return new Welbetor.IA.iPCS.Platform.View.Graphic.FunctionLink.FunctionLinkComponent();

                case KnownType.WELBETOR_FUNCTIONLINK_CONTROL:
                    return new Welbetor.IA.iPCS.Platform.View.Graphic.FunctionLink.Control.FunctionLinkControl();

                case KnownType.WELBETOR_FUNCTIONLINK_CONTROL_WINDOWLINK_GRAPHICFILECOMMANDSOURCE:
                    return new Welbetor.IA.iPCS.Platform.View.Graphic.FunctionLink.Control.WindowLink.GraphicFileCommandSource();

                case KnownType.WELBETOR_FUNCTIONLINK_CONTROL_WINDOWLINK_GRAPHICFILECOMMANDSOURCE_COLLECTION:
                    return new Welbetor.IA.iPCS.Platform.View.Graphic.FunctionLink.Control.WindowLink.GraphicFileCommandSourceCollection();

                case KnownType.WELBETOR_GENERICNAME_BINDINGSET:
                    return new Welbetor.IA.iPCS.Platform.View.Graphic.GenericName.BindingSet();

                case KnownType.WELBETOR_GENERICNAME_BINDINGSETLIST:
                    return new Welbetor.IA.iPCS.Platform.View.Graphic.GenericName.Common.BindingSetList();

                case KnownType.WELBETOR_GENERICNAME_GENERICNAME:
                    return new Welbetor.IA.iPCS.Platform.View.Graphic.GenericName.GenericName();

                case KnownType.WELBETOR_GENERICNAME_GENERICNAMECOMPONENT:
                    return new Welbetor.IA.iPCS.Platform.View.Graphic.GenericName.GenericNameComponent();

                case KnownType.WELBETOR_GENERICNAME_GNBINDING:
                    return new Welbetor.IA.iPCS.Platform.View.Graphic.GenericName.GNBinding();

                case KnownType.WELBETOR_GENERICNAME_GNBINDINGLIST:
                    return new Welbetor.IA.iPCS.Platform.View.Graphic.GenericName.Common.GNBindingList();

                case KnownType.MICROSOFT_MEDIA_RECTANGLE_GEOMETRY:
                    return new System.Windows.Media.RectangleGeometry();

                case KnownType.WELBETOR_DATALINK_ADVANCEDATALINK:
                    return new Welbetor.IA.iPCS.Platform.View.Graphic.DataLink.DataModel.AdvanceDataLink();

                case KnownType.WELBETOR_DATALINK_DATALINK:
                    return new Welbetor.IA.iPCS.Platform.View.Graphic.DataLink.DataModel.DataLink();

                case KnownType.WELBETOR_DATALINK_DATALINK_GROUP:
                    return new Welbetor.IA.iPCS.Platform.View.Graphic.DataLink.DataModel.DataLinkGroup();

                case KnownType.WELBETOR_DATALINK_INVERTCOLOR:
                    return new Welbetor.IA.iPCS.Platform.View.Graphic.DataLink.DataModel.InvertColor();

                case KnownType.WELBETOR_DATALINK_REPLACEFILE:
                    return new Welbetor.IA.iPCS.Platform.View.Graphic.DataLink.DataModel.ReplaceFile();

                case KnownType.WELBETOR_DATALINK_REPLACETEXT:
                    return new Welbetor.IA.iPCS.Platform.View.Graphic.DataLink.DataModel.ReplaceText();

                case KnownType.MICROSOFT_MEDIA_FONT_FAMILY:
                    return new System.Windows.Media.FontFamily();

                case KnownType.MICROSOFT_WINDOWS_POINT:
                    return new System.Windows.Point();

                case KnownType.MICROSOFT_MEDIA_POINT_COLLECTION:
                    return new System.Windows.Media.PointCollection();

                case KnownType.MICROSOFT_MEDIA_TEXTEFFECT_COLLECTION:
                    return new System.Windows.Media.TextEffectCollection();

                case KnownType.WELBETOR_COMPONENT_DATACOLLECTION_SERIES:
                    return new Welbetor.IA.iPCS.Platform.View.Graphic.Components.Common.Data.DataCollectionSeries();

                case KnownType.WELBETOR_COMPONENT_DATACOLLECTION_TWODIMENSION_DATA:
                    return new Welbetor.IA.iPCS.Platform.View.Graphic.Components.Common.Data.DataCollectionTwoDimensionData();

                case KnownType.WELBETOR_COMPONENT_DATACOLLECTION_AXISINFORMATION:
                    return new Welbetor.IA.iPCS.Platform.View.Graphic.Components.Common.Data.DataCollectionAxisInformation();

                case KnownType.WELBETOR_COMPONENT_DOMAINCONTROLS_DATACOLLECTION_PUSHBUTTON:
                    return new Welbetor.IA.iPCS.Platform.View.Graphic.Components.Controls.DomainControls.DataCollectionPushButton();

                case KnownType.MICROSOFT_MEDIA_SOLIDCOLORBRUSH:
                    return new System.Windows.Media.SolidColorBrush();

                case KnownType.MICROSOFT_MEDIA_DROPSHADOWBITMAP_EFFECT:
                    return new System.Windows.Media.Effects.DropShadowBitmapEffect();

                #endregion

                default:
                    return null;
            }
        }

        #endregion

        /// <summary>
        /// ユーザー定義クラスのインスタンスを発行するファクトリを取得する。
        /// </summary>
        /// <returns>インスタンスを発行するファクトリ</returns>
        private static ICreateObject GetCreateObjectFactory()
        {
            ICreateObject createObject = null;

#if !COMPACTFRAMEWORK
            // コンフィグファイルから設定を取得する。
            string path = Assembly.GetExecutingAssembly().Location;
            System.Configuration.Configuration conf = System.Configuration.ConfigurationManager.OpenExeConfiguration(path);
            CustomBinaryConfigurationSection section = (CustomBinaryConfigurationSection)conf.GetSection("CustomBinarySection");
            if (section != null && !String.IsNullOrEmpty(section.CustomObjectFactoryImpl.TypeName))
            {
                Type typeObj = Type.GetType(section.CustomObjectFactoryImpl.TypeName);
                if (typeObj == null)
                {
                    throw new ConfigurationException();
                }

                createObject = Activator.CreateInstance(typeObj) as ICreateObject;
            }
#endif
            return createObject;
        }

        /// <summary>
        /// typeの名前を渡すことで、インスタンスが発行できればそのインスタンスを返します。
        /// </summary>
        /// <param name="typename">インスタンスを生成する対象の型名</param>
        /// <returns>
        /// typenameから生成したインスタンス
        /// 設定ファイルに記述がなく、ICreateObjectを実装したクラスからも生成できない場合はnullを返します。
        /// </returns>
        public static object CreateCustomObject(string typename)
        {
            object createObject = null;

            if (objectFactory != null)
            {
                createObject = objectFactory.CreateObject(typename);
            }

            return createObject;
        }


    }
}
