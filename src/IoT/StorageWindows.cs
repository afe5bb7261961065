/*
 * Holds a storage window as a kind, either Element or TimeSpan, and a long value. Both are plain
 * get/set properties with no checks.
 */
using System;

namespace IoT
    {
    public class StorageWindow
        {
        private WindowTypeEnum windowType;
        private long window;

        public WindowTypeEnum Type
            {
            get { return windowType; }
            set { windowType = value; }
            }

        public long Window
            {
            get { return window; }
            set { window = value; }
            }

        }

    public enum WindowTypeEnum
        {
        Element,
        TimeSpan
        }
    }
