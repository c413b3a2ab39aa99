using System;

namespace DrabeTo
{
    /// <summary>
    /// Agglomerative clustering by group averages. Slots 0..length-1 hold the input vectors and
    /// slots length..2*length-2 hold the merged groups, one per step.
    /// </summary>
    public class Clustering
    {
        private int length;
        private int dimension;

        /// <summary>
        /// Row s marks which of the 2*length-1 slots are active groups after s merges. Row 0 marks
        /// every input vector.
        /// </summary>
        private bool[][] stepComposedBy;
        /// <summary>
        /// Row k lists the original vectors that form the group in slot length+k.
        /// </summary>
        private bool[][] vectorComposedBy;
        private Double[][] vectorValues;  //Matrix D x (2*Length-1)

        #region Constructors y destructores
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="Length">The number of vectors to cluster</param>
        /// <param name="Dimension">Dimension of the vectors</param>
        /// <param name="InitialValues">Table with the initial values of the vectors</param>
        public Clustering(int Length, int Dimension, Double[][] InitialValues)
        {
            length = Length;
            dimension = Dimension;
            CreateVectors();
            InitializeAttributes(InitialValues);
            Clusterize();
        }
        #endregion

        #region Metodos privados
        private void CreateVectors()
        {
            int i;

            stepComposedBy = new bool[length][];
            for (i = 0; i < length; i++)
            {
                stepComposedBy[i] = new bool[2 * length - 1];
            }

            vectorComposedBy = new bool[length - 1][];
            for (i = 0; i < (length - 1); i++)
            {
                vectorComposedBy[i] = new bool[length];
            }

            vectorValues = new Double[2 * length - 1][];
            for (i = 0; i < 2 * length - 1; i++)
            {
                vectorValues[i] = new Double[dimension];
            }
        }

        private void InitializeAttributes(Double[][] InitialValues)
        {
            int i; int j;

            for (i = 0; i < length; i++)
            {
                stepComposedBy[0][i] = true; //In the initial step all vectors are grouped separately	
            }

            for (i = 0; i < length; i++)
            {
                for (j = 0; j < dimension; j++)
                {
                    vectorValues[i][j] = InitialValues[i][j];
                }
            }
        }

        private void Clusterize()
        {
            //La matriz ArrDist depende del metodo, ej: menor distancia entre centroides
            float[][] ArrDist = new float[2 * length - 1][]; //Distancia entre cada par de grupos al crearse
            int i; int j; int step;

            for (i = 0; i < 2 * length - 1; i++)
            {
                ArrDist[i] = new float[2 * length - 1];
            }

            for (i = 0; i < length; i++) 
            {
                for (j = i + 1; j < length; j++)
                {
                    // Only the upper triangle (i<j) is filled and read, which matches the j=i+1
                    // scan when the closest pair is chosen.
                    ArrDist[i][j] = DistanceOfGroups(i, j);
                }
            }

            int[] NearGroupsInd;
            NearGroupsInd = new int[2];
            // After length-1 merges only one group is left, so the last row of the step matrix
            // marks a single slot.
            for (step = 1; step < length; step++)
            {
                NearGroupsInd = NearerVectors(step - 1, ArrDist);

                for (i = 0; i < 2 * length - 1; i++)
                {
                    stepComposedBy[step][i] = stepComposedBy[step - 1][i];
                }
                // The group created at step s takes slot length+s-1. With 4 vectors, steps 1..3
                // fill slots 4, 5 and 6, and the two merged slots leave the active set.
                stepComposedBy[step][length + step - 1] = true;
                stepComposedBy[step][NearGroupsInd[0]] = false;
                stepComposedBy[step][NearGroupsInd[1]] = false;

                for (i = 0; i < 2; i++)
                {
                    if (NearGroupsInd[i] < length)
                    {
                        vectorComposedBy[step - 1][NearGroupsInd[i]] = true;
                    }
                    else
                    {
                        for (j = 0; j < length; j++)
                        {
                            // A merged source group adds all the original vectors it holds, so
                            // each row lists originals only and never group slots.
                            if (vectorComposedBy[NearGroupsInd[i] - length][j] == true)
                            {
                                vectorComposedBy[step - 1][j] = true;
                            }
                        }
                    }
                }

                CalcNewVector(length + step - 1);
                for (i = 0; i < 2 * length - 1; i++)
                {
                    if (stepComposedBy[step][i] == true)
                    {
                        // Only groups still present after this merge get a distance to the new
                        // group, so each merged group is compared once against every group that
                        // still remains.
                        ArrDist[i][length + step - 1] = DistanceOfGroups(length + step - 1, i); //calculo de distancias entre el nuevo grupo y los grupos que continuan
                    }
                }
            }
        }

        private float DistanceOfGroups(int Index1, int Index2)
        {
            int i;
            double Dist = 0;
            for (i = 0; i < vectorValues[Index1].Length; i++)
            {
                Dist += (vectorValues[Index1][i] - vectorValues[Index2][i]) * (vectorValues[Index1][i] - vectorValues[Index2][i]);
            }

            return (float)Math.Sqrt(Dist);
        }

        private int[] NearerVectors(int Step, float[][] ArrDist)
        {
            int i; int j;
            float min = 0;
            int[] Nearest = { 0, 1 };
            min = float.MaxValue;
            for (i = 0; i < 2 * length - 1; i++)
            {
                // Only groups active at the previous step are candidates; the distance matrix
                // holds stale values for merged slots.
                if (stepComposedBy[Step][i])
                {
                    for (j = i + 1; j < 2 * length - 1; j++)
                    {
                        // The strict less-than keeps the first pair found on a tie, scanning rows
                        // then columns in slot order.
                        if (stepComposedBy[Step][j] && ArrDist[i][j] < min)
                        {
                            Nearest[0] = i;
                            Nearest[1] = j;
                            min = ArrDist[i][j];
                        }
                    }
                }
            }
            return Nearest;
        }

        private void CalcNewVector(int Index)
        {
            int i; int j;
            int NumVectors = 0;
            double[] Vector = new double[dimension];
            // Index is always at least length when called, so this test passes.
            if (Index > 0)
            {
                for (i = 0; i < length; i++)
                {
                    // The average is taken over the original vectors of the group, not the two
                    // merged averages. Groups of sizes 1 and 3 are weighted 1:3, not 1:1.
                    if (vectorComposedBy[Index - length][i] == true)
                    {
                        NumVectors++;
                        for (j = 0; j < dimension; j++)
                        {
                            Vector[j] = Vector[j] + vectorValues[i][j];
                        }
                    }
                }

                for (i = 0; i < dimension; i++)
                {
                    vectorValues[Index][i] = Vector[i] / NumVectors;
                }
            }
        }
        #endregion


        /// <summary>
        /// These return the internal arrays themselves, so changes made by the caller alter this
        /// instance.
        /// </summary>
        public bool[][] ObtainStepComposedBy()
        {
            return stepComposedBy;
        }

        public bool[][] ObtainVectorComposedBy()
        {
            return vectorComposedBy;
        }

        public double[][] ObtainVectorValues()
        {
            return vectorValues;
        }
    }//end clase
}//end namespace
