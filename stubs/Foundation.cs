// Stand-in for the iOS host's Foundation: the objects that the library and UIKit hand each other.
using System;
using System.IO;
using UIKit;

namespace Foundation
{
    public class NSObject
    {
    }

    /// <summary>
    /// Names the Objective-C selector that a method answers; ObjCRuntime.Messaging sends it.
    /// </summary>
    [AttributeUsage(AttributeTargets.Method)]
    public sealed class ExportAttribute : Attribute
    {
        public ExportAttribute(string selector)
        {
            Selector = selector;
        }

        public string Selector { get; }
    }

    public class NSSet : NSObject
    {
        readonly NSObject[] objects;

        public NSSet(params NSObject[] objects)
        {
            this.objects = objects;
        }

        public NSObject AnyObject { get { return objects.Length == 0 ? null : objects[0]; } }
    }

    public class NSData : NSObject
    {
        /// <summary>
        /// The file's data, or null where there is no such file.
        /// </summary>
        public static NSData FromFile(string path)
        {
            return File.Exists(path) ? new NSData() : null;
        }
    }

    public class NSArray : NSObject
    {
        internal readonly object[] items;

        NSArray(object[] items)
        {
            this.items = items;
        }

        public static NSArray FromObjects(params object[] items)
        {
            return new NSArray((object[])items.Clone());
        }
    }

    public class NSAttributedString : NSObject
    {
        public NSAttributedString(string str, UIFont font, UIColor foregroundColor)
        {
            Value = str;
            ForegroundColor = foregroundColor;
        }

        public string Value { get; }
        public UIColor ForegroundColor { get; }
    }

    public class NSError : NSObject
    {
    }

    public class NSDictionary : NSObject
    {
    }
}
