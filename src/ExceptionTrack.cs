using System;

namespace TALMEFEN.CsharpHelper
{
    /// <summary>
    /// An Action, with a string for tracking Exception
    /// </summary>
    /// <typeparam name="T"></typeparam>
    public class ExceptionAction<T>
    {
        /// <summary>
        /// Runs the action and rethrows any failure as a plain Exception whose message starts with
        /// functionName, so the log names the failing step; the original stays as InnerException.
        /// </summary>
        public static void Track(System.Action<T> action, T para, string functionName)
        {
            try
            {
                action(para);
            }
            catch (Exception ex)
            {
                throw new Exception($"{ functionName } : { ex.Message }", ex);
            }

        }

    }

    /// <summary>
    /// An Action, with a string for tracking Exception
    /// </summary>
    public static class ExceptionActionExtension
    {
        /// <summary>
        /// Extension form of ExceptionAction.Track; the receiver becomes the action's argument, so
        /// any value can be tracked inline.
        /// </summary>
        public static void Track<T1>(this T1 para, System.Action<T1> action, string functionName)
        {
            try
            {
                action(para);
            }
            catch (Exception ex)
            {
                throw new Exception($"{ functionName } : { ex.Message }", ex);
            }
        }
    }


    /// <summary>
    /// A Func, with a string for tracking Exception
    /// </summary>
    /// <typeparam name="T1"></typeparam>
    /// <typeparam name="TResult"></typeparam>
    public class ExceptionFunc<T1, TResult>
    {
        /// <summary>
        /// Same wrapping for a Func: the result passes through unchanged, and only a failure gets
        /// the functionName prefix.
        /// </summary>
        public static TResult Track(System.Func<T1,TResult> func, T1 para, string functionName)
        {
            try
            {
                return func(para);
            }
            catch (Exception ex)
            {
                throw new Exception($"{ functionName } : { ex.Message }", ex);
            }

        }

    }

    /// <summary>
    /// A Func, with a string for tracking Exception
    /// </summary>
    public static class ExceptionFuncExtension
    {
        public static TResult Track<T1, TResult>(this T1 para, System.Func<T1,TResult> func, string functionName)
        {
            try
            {
                return func(para);
            }
            catch (Exception ex)
            {
                throw new Exception($"{ functionName } : { ex.Message }", ex);
            }
        }

        /// <summary>
        /// !TReturn is class!
        /// </summary>
        /// <typeparam name="T1"></typeparam>
        /// <typeparam name="TResult"></typeparam>
        /// <param name="para"></param>
        /// <param name="func"></param>
        /// <returns></returns>
        public static TResult NullCTrack<T1, TResult>(this T1 para, System.Func<T1, TResult> func) where TResult : class
        {
            try
            {
                return func(para);
            }
            catch
            {
                return null;
            }
        }


        /// <summary>
        /// !TReturn is struct
        /// </summary>
        /// <typeparam name="T1"></typeparam>
        /// <typeparam name="TResult"></typeparam>
        /// <param name="para"></param>
        /// <param name="func"></param>
        /// <returns></returns>
        public static TResult? NullSTrack<T1, TResult>(this T1 para, System.Func<T1, TResult> func) where TResult : struct
        {
            try
            {
                return func(para);
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// For funcs that already return a nullable struct; null then means either a failure or a
        /// null result.
        /// </summary>
        public static TResult? Null2STrack<T1, TResult>(this T1 para, System.Func<T1, TResult?> func) where TResult : struct
        {
            try
            {
                return func(para);
            }
            catch
            {
                return null;
            }
        }


    }
}
