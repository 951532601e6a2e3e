/*
 * Tells whether a top or bottom segment stands alone, from left and right segment counts fixed at
 * construction.
 */
namespace ValraDor.Revit.FramingExtensions4D.Classes.Framing.Update
{
    public class LeftRightManager
    {
        int _leftSegmentsCount;
        int _rightSegmentsCount;

        public LeftRightManager(int leftSegmentsCount, int rightSegmentsCount)
        {
            _leftSegmentsCount = leftSegmentsCount;
            _rightSegmentsCount = rightSegmentsCount;
        }

        /// <summary>
        /// Returns true only for the count pairs (1, 0) and (0, 1); for example left 2, right 0
        /// gives false, as do (0, 0) and (1, 1).
        /// </summary>
        public bool IsTopOrBottomSegmentSingleOne()
        {
            try
            {
                // Если сверху или снизу нет продолжения - возвращаем истину, иначе - ложь
                if (_leftSegmentsCount == 1 && _rightSegmentsCount == 0)
                {
                    return true;
                }

                if (_leftSegmentsCount == 0 && _rightSegmentsCount == 1)
                {
                    return true;
                }
            }
            catch { }

            return false;
        }
    }
}
