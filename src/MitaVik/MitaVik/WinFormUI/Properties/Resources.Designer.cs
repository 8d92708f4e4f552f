namespace MitaVik.WinFormUI.Properties
{
    using App.Text;

    /// <summary>
    ///   强类型资源类，用于查找本地化字符串等。
    /// </summary>
    // 此类是由 StronglyTypedResourceBuilder
    // 类通过类似于 ResGen 或 Visual Studio 的工具自动生成的。
    // 若要添加或移除成员，请编辑 .ResX 文件，然后重新运行 ResGen
    // (以 /str 作为命令选项)，或重新生成 VS 项目。
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources
    {
        private static global::System.Resources.ResourceManager resourceMan;

        private static global::System.Globalization.CultureInfo resourceCulture;

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resources()
        {
        }

        /// <summary>
        ///   返回此类使用的缓存的 ResourceManager 实例。
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (object.ReferenceEquals(resourceMan, null))
                {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("MitaVik.WinFormUI.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }

        /// <summary>
        ///   使用此强类型资源类，为所有资源查找
        ///   重写当前线程的 CurrentUICulture 属性。
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture
        {
            get
            {
                return resourceCulture;
            }
            set
            {
                resourceCulture = value;
            }
        }

        /// <summary>
        ///   查找 System.Drawing.Bitmap 类型的本地化资源。
        /// </summary>
        internal static System.Drawing.Bitmap Alipay
        {
            get
            {
                object obj = ResourceManager.GetObject(EncodedStrings.GetString51(), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   查找 System.Drawing.Bitmap 类型的本地化资源。
        /// </summary>
        internal static System.Drawing.Bitmap BackItem
        {
            get
            {
                object obj = ResourceManager.GetObject(EncodedStrings.GetString52(), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static string COMMOM_SOFTWARE_NAME
        {
            get
            {
                return ResourceManager.GetString(EncodedStrings.GetString53(), resourceCulture);
            }
        }

        internal static string DGTRACKS_HEADER_TEXT_ALBUM_PATH
        {
            get
            {
                return ResourceManager.GetString(EncodedStrings.GetString54(), resourceCulture);
            }
        }

        internal static string DGTRACKS_HEADER_TEXT_DURATION
        {
            get
            {
                return ResourceManager.GetString(EncodedStrings.GetString55(), resourceCulture);
            }
        }

        internal static string DGTRACKS_HEADER_TEXT_FILE_EXTENTION
        {
            get
            {
                return ResourceManager.GetString(EncodedStrings.GetString56(), resourceCulture);
            }
        }

        internal static string DGTRACKS_HEADER_TEXT_FRONT_COVER
        {
            get
            {
                return ResourceManager.GetString(EncodedStrings.GetString57(), resourceCulture);
            }
        }

        internal static string DGTRACKS_HEADER_TEXT_PERFORMER
        {
            get
            {
                return ResourceManager.GetString(EncodedStrings.GetString58(), resourceCulture);
            }
        }

        internal static string DGTRACKS_HEADER_TEXT_STORAGE_LABEL
        {
            get
            {
                return ResourceManager.GetString(EncodedStrings.GetString59(), resourceCulture);
            }
        }

        internal static string DGTRACKS_HEADER_TEXT_TRACK_NUMBER
        {
            get
            {
                return ResourceManager.GetString(EncodedStrings.GetString60(), resourceCulture);
            }
        }

        internal static string DGTRACKS_HEADER_TEXT_TRACK_TITLE
        {
            get
            {
                return ResourceManager.GetString(EncodedStrings.GetString61(), resourceCulture);
            }
        }

        /// <summary>
        ///   查找 System.Drawing.Bitmap 类型的本地化资源。
        /// </summary>
        internal static System.Drawing.Bitmap Donate
        {
            get
            {
                object obj = ResourceManager.GetObject(EncodedStrings.GetString62(), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   查找 System.Drawing.Bitmap 类型的本地化资源。
        /// </summary>
        internal static System.Drawing.Bitmap ForwardItem
        {
            get
            {
                object obj = ResourceManager.GetObject(EncodedStrings.GetString63(), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   查找 System.Drawing.Bitmap 类型的本地化资源。
        /// </summary>
        internal static System.Drawing.Bitmap Help
        {
            get
            {
                object obj = ResourceManager.GetObject(EncodedStrings.GetString64(), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static string LBLINPUTTIPS_TEXT_DELETE_TIPS
        {
            get
            {
                return ResourceManager.GetString(EncodedStrings.GetString65(), resourceCulture);
            }
        }

        internal static string LBLINPUTTIPS_TEXT_INDEX_TIPS
        {
            get
            {
                return ResourceManager.GetString(EncodedStrings.GetString66(), resourceCulture);
            }
        }

        /// <summary>
        ///   查找 System.Drawing.Icon 类型的本地化资源。
        /// </summary>
        internal static System.Drawing.Icon MainIcon
        {
            get
            {
                object obj = ResourceManager.GetObject(EncodedStrings.GetString67(), resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }

        internal static string MEXBOX_ASK_FOR_UPDATE_TIPS
        {
            get
            {
                return ResourceManager.GetString(EncodedStrings.GetString68(), resourceCulture);
            }
        }

        internal static string MEXBOX_CAN_NOT_OPEN_IMAGE
        {
            get
            {
                return ResourceManager.GetString(EncodedStrings.GetString69(), resourceCulture);
            }
        }

        internal static string MEXBOX_CONFIRM_DELETE
        {
            get
            {
                return ResourceManager.GetString(EncodedStrings.GetString70(), resourceCulture);
            }
        }

        internal static string MEXBOX_README_TIPS
        {
            get
            {
                return ResourceManager.GetString(EncodedStrings.GetString71(), resourceCulture);
            }
        }

        internal static string MEXBOX_TITLE_CONFIRM
        {
            get
            {
                return ResourceManager.GetString(EncodedStrings.GetString72(), resourceCulture);
            }
        }

        internal static string MEXBOX_TITLE_MESSAGE
        {
            get
            {
                return ResourceManager.GetString(EncodedStrings.GetString73(), resourceCulture);
            }
        }

        internal static string MEXBOX_TITLE_WARNING
        {
            get
            {
                return ResourceManager.GetString(EncodedStrings.GetString74(), resourceCulture);
            }
        }

        /// <summary>
        ///   查找 System.Drawing.Bitmap 类型的本地化资源。
        /// </summary>
        internal static System.Drawing.Bitmap MoveCurrentItem
        {
            get
            {
                object obj = ResourceManager.GetObject(EncodedStrings.GetString75(), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   查找 System.Drawing.Bitmap 类型的本地化资源。
        /// </summary>
        internal static System.Drawing.Bitmap MoveFirstItem
        {
            get
            {
                object obj = ResourceManager.GetObject(EncodedStrings.GetString76(), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   查找 System.Drawing.Bitmap 类型的本地化资源。
        /// </summary>
        internal static System.Drawing.Bitmap MoveLastItem
        {
            get
            {
                object obj = ResourceManager.GetObject(EncodedStrings.GetString77(), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   查找 System.Drawing.Bitmap 类型的本地化资源。
        /// </summary>
        internal static System.Drawing.Bitmap MoveNextItem
        {
            get
            {
                object obj = ResourceManager.GetObject(EncodedStrings.GetString78(), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   查找 System.Drawing.Bitmap 类型的本地化资源。
        /// </summary>
        internal static System.Drawing.Bitmap MovePreviousItem
        {
            get
            {
                object obj = ResourceManager.GetObject(EncodedStrings.GetString79(), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   查找 System.Drawing.Bitmap 类型的本地化资源。
        /// </summary>
        internal static System.Drawing.Bitmap NoPhoto
        {
            get
            {
                object obj = ResourceManager.GetObject(EncodedStrings.GetString80(), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   查找 System.String 类型的本地化资源。
        /// </summary>
        internal static string Readme
        {
            get
            {
                return ResourceManager.GetString(EncodedStrings.GetString81(), resourceCulture);
            }
        }

        /// <summary>
        ///   查找 System.Drawing.Bitmap 类型的本地化资源。
        /// </summary>
        internal static System.Drawing.Bitmap SearchItem
        {
            get
            {
                object obj = ResourceManager.GetObject(EncodedStrings.GetString82(), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   查找 System.Drawing.Bitmap 类型的本地化资源。
        /// </summary>
        internal static System.Drawing.Bitmap SearchOptionItem
        {
            get
            {
                object obj = ResourceManager.GetObject(EncodedStrings.GetString83(), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static string TSSLSTATUS_TEXT_AUDIO_FILES_NOT_IN_CUES_FOUND
        {
            get
            {
                return ResourceManager.GetString(EncodedStrings.GetString84(), resourceCulture);
            }
        }

        internal static string TSSLSTATUS_TEXT_CANCELED
        {
            get
            {
                return ResourceManager.GetString(EncodedStrings.GetString85(), resourceCulture);
            }
        }

        internal static string TSSLSTATUS_TEXT_CANNOT_FIND_AUDIO_FILES_NOT_IN_CUES
        {
            get
            {
                return ResourceManager.GetString(EncodedStrings.GetString86(), resourceCulture);
            }
        }

        internal static string TSSLSTATUS_TEXT_CUE_FOUND
        {
            get
            {
                return ResourceManager.GetString(EncodedStrings.GetString87(), resourceCulture);
            }
        }

        internal static string TSSLSTATUS_TEXT_DELETING
        {
            get
            {
                return ResourceManager.GetString(EncodedStrings.GetString88(), resourceCulture);
            }
        }

        internal static string TSSLSTATUS_TEXT_DIRECTORY_NOT_EXIST
        {
            get
            {
                return ResourceManager.GetString(EncodedStrings.GetString89(), resourceCulture);
            }
        }

        internal static string TSSLSTATUS_TEXT_FILE_NOT_EXIST
        {
            get
            {
                return ResourceManager.GetString(EncodedStrings.GetString90(), resourceCulture);
            }
        }

        internal static string TSSLSTATUS_TEXT_FINDING_AUDIO_FILES_NOT_IN_CUES
        {
            get
            {
                return ResourceManager.GetString(EncodedStrings.GetString91(), resourceCulture);
            }
        }

        internal static string TSSLSTATUS_TEXT_LOCATING
        {
            get
            {
                return ResourceManager.GetString(EncodedStrings.GetString92(), resourceCulture);
            }
        }

        internal static string TSSLSTATUS_TEXT_NO_ASSOCIATE_PROGRAMS
        {
            get
            {
                return ResourceManager.GetString(EncodedStrings.GetString93(), resourceCulture);
            }
        }

        internal static string TSSLSTATUS_TEXT_NO_DATA
        {
            get
            {
                return ResourceManager.GetString(EncodedStrings.GetString94(), resourceCulture);
            }
        }

        internal static string TSSLSTATUS_TEXT_NO_TRACK_IN_CUES_INDEXED
        {
            get
            {
                return ResourceManager.GetString(EncodedStrings.GetString95(), resourceCulture);
            }
        }

        internal static string TSSLSTATUS_TEXT_PALY
        {
            get
            {
                return ResourceManager.GetString(EncodedStrings.GetString96(), resourceCulture);
            }
        }

        internal static string TSSLSTATUS_TEXT_READY
        {
            get
            {
                return ResourceManager.GetString(EncodedStrings.GetString97(), resourceCulture);
            }
        }

        internal static string TSSLSTATUS_TEXT_SEARCHING
        {
            get
            {
                return ResourceManager.GetString(EncodedStrings.GetString98(), resourceCulture);
            }
        }

        internal static string TSSLSTATUS_TEXT_TRACK_DELETED
        {
            get
            {
                return ResourceManager.GetString(EncodedStrings.GetString99(), resourceCulture);
            }
        }

        internal static string TSSLSTATUS_TEXT_TRACK_FOUND
        {
            get
            {
                return ResourceManager.GetString(EncodedStrings.GetString100(), resourceCulture);
            }
        }

        internal static string TSSLSTATUS_TEXT_TRACK_IN_CUES_INDEXED
        {
            get
            {
                return ResourceManager.GetString(EncodedStrings.GetString101(), resourceCulture);
            }
        }

        internal static string TSSLSTATUS_TEXT_TRACK_NOT_IN_CUES_INDEXED
        {
            get
            {
                return ResourceManager.GetString(EncodedStrings.GetString102(), resourceCulture);
            }
        }

        internal static string TSSLSTATUS_TEXT_TRACK_SHOWN_TOTAL
        {
            get
            {
                return ResourceManager.GetString(EncodedStrings.GetString103(), resourceCulture);
            }
        }

        /// <summary>
        ///   查找 System.String 类型的本地化资源。
        /// </summary>
        internal static string TTPHELP_TEXT_HELP
        {
            get
            {
                return ResourceManager.GetString(EncodedStrings.GetString104(), resourceCulture);
            }
        }

        internal static string USA_LANG
        {
            get
            {
                return ResourceManager.GetString(EncodedStrings.GetString173(), resourceCulture);
            }
        }
    }
}
