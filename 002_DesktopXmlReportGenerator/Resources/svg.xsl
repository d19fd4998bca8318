<?xml version="1.0" encoding="utf-8"?>
<!-- The drawings: SvgBuilder runs this for one substructure and one kind (FormName) and writes a
     copy of the result for each diagram, showing only the g whose id is that diagram's:
     g 1 holds every item together, g k+1 item k alone. -->
<xsl:stylesheet version="1.0" xmlns:xsl="http://www.w3.org/1999/XSL/Transform" xmlns="http://www.w3.org/2000/svg">
  <xsl:output method="xml" indent="yes" omit-xml-declaration="yes"/>

  <xsl:param name="Substructure" select="''"/>
  <xsl:param name="FormName" select="''"/>

  <xsl:variable name="size" select="200"/>
  <xsl:variable name="margin" select="10"/>

  <xsl:template match="/">
    <xsl:variable name="sub" select="/*/MODEL_INFO/SUBSTRUCTURE[@number = $Substructure]"/>
    <svg width="{$size}" height="{$size}" viewBox="0 0 {$size} {$size}">
      <xsl:choose>
        <xsl:when test="$FormName = 'PileGeo'">
          <xsl:call-template name="cross-sections">
            <xsl:with-param name="segments" select="$sub/PILE_GEOMETRY/SEGMENT"/>
          </xsl:call-template>
        </xsl:when>
        <xsl:when test="$FormName = 'PierGeo'">
          <xsl:call-template name="cross-sections">
            <xsl:with-param name="segments" select="$sub/PIER_GEOMETRY/CROSS-SECTIONS/SEGMENT"/>
          </xsl:call-template>
        </xsl:when>
        <xsl:when test="$FormName = 'Interaction'">
          <xsl:call-template name="interaction">
            <xsl:with-param name="diagrams" select="$sub/INTERACTION_DIAGRAM_DATA/DIAGRAM"/>
          </xsl:call-template>
        </xsl:when>
      </xsl:choose>
    </svg>
  </xsl:template>

  <!-- Every section is centred and drawn at one scale, the largest WIDTH or DEPTH filling the
       drawing, so that g 1 shows them against each other. -->
  <xsl:template name="cross-sections">
    <xsl:param name="segments"/>
    <xsl:variable name="largest">
      <xsl:call-template name="largest">
        <xsl:with-param name="values" select="$segments/WIDTH | $segments/DEPTH"/>
      </xsl:call-template>
    </xsl:variable>
    <xsl:variable name="scale" select="($size - 2 * $margin) div $largest"/>
    <g id="1" style="display:none" fill="none" stroke="black">
      <xsl:apply-templates select="$segments" mode="cross-section">
        <xsl:with-param name="scale" select="$scale"/>
      </xsl:apply-templates>
    </g>
    <xsl:for-each select="$segments">
      <g id="{position() + 1}" style="display:none" fill="none" stroke="black">
        <xsl:apply-templates select="." mode="cross-section">
          <xsl:with-param name="scale" select="$scale"/>
        </xsl:apply-templates>
      </g>
    </xsl:for-each>
  </xsl:template>

  <xsl:template match="SEGMENT" mode="cross-section">
    <xsl:param name="scale"/>
    <xsl:choose>
      <xsl:when test="SHAPE = 'Circular'">
        <circle cx="{$size div 2}" cy="{$size div 2}" r="{WIDTH * $scale div 2}"/>
      </xsl:when>
      <xsl:otherwise>
        <rect x="{($size - WIDTH * $scale) div 2}" y="{($size - DEPTH * $scale) div 2}" width="{WIDTH * $scale}" height="{DEPTH * $scale}"/>
      </xsl:otherwise>
    </xsl:choose>
  </xsl:template>

  <!-- MY runs across and AXIAL down, both scaled from the range of all the substructure's
       points, so that every diagram and g 1 share the same axes. -->
  <xsl:template name="interaction">
    <xsl:param name="diagrams"/>
    <xsl:variable name="points" select="$diagrams/INTERACTION_POINTS/POINT"/>
    <xsl:variable name="minMY">
      <xsl:call-template name="largest">
        <xsl:with-param name="values" select="$points/MY"/>
        <xsl:with-param name="order" select="'ascending'"/>
      </xsl:call-template>
    </xsl:variable>
    <xsl:variable name="maxMY">
      <xsl:call-template name="largest">
        <xsl:with-param name="values" select="$points/MY"/>
      </xsl:call-template>
    </xsl:variable>
    <xsl:variable name="minAxial">
      <xsl:call-template name="largest">
        <xsl:with-param name="values" select="$points/AXIAL"/>
        <xsl:with-param name="order" select="'ascending'"/>
      </xsl:call-template>
    </xsl:variable>
    <xsl:variable name="maxAxial">
      <xsl:call-template name="largest">
        <xsl:with-param name="values" select="$points/AXIAL"/>
      </xsl:call-template>
    </xsl:variable>
    <!-- An empty range (one value) is given a width of 1, so the division stays finite. -->
    <xsl:variable name="scaleMY" select="($size - 2 * $margin) div ($maxMY - $minMY + ($maxMY = $minMY))"/>
    <xsl:variable name="scaleAxial" select="($size - 2 * $margin) div ($maxAxial - $minAxial + ($maxAxial = $minAxial))"/>
    <g id="1" style="display:none" fill="none" stroke="black">
      <xsl:apply-templates select="$diagrams" mode="interaction">
        <xsl:with-param name="minMY" select="$minMY"/>
        <xsl:with-param name="minAxial" select="$minAxial"/>
        <xsl:with-param name="scaleMY" select="$scaleMY"/>
        <xsl:with-param name="scaleAxial" select="$scaleAxial"/>
      </xsl:apply-templates>
    </g>
    <xsl:for-each select="$diagrams">
      <g id="{position() + 1}" style="display:none" fill="none" stroke="black">
        <xsl:apply-templates select="." mode="interaction">
          <xsl:with-param name="minMY" select="$minMY"/>
          <xsl:with-param name="minAxial" select="$minAxial"/>
          <xsl:with-param name="scaleMY" select="$scaleMY"/>
          <xsl:with-param name="scaleAxial" select="$scaleAxial"/>
        </xsl:apply-templates>
      </g>
    </xsl:for-each>
  </xsl:template>

  <xsl:template match="DIAGRAM" mode="interaction">
    <xsl:param name="minMY"/>
    <xsl:param name="minAxial"/>
    <xsl:param name="scaleMY"/>
    <xsl:param name="scaleAxial"/>
    <!-- The first point is repeated at the end to close the line. -->
    <polyline>
      <xsl:attribute name="points">
        <xsl:for-each select="INTERACTION_POINTS/POINT">
          <xsl:value-of select="concat($margin + (MY - $minMY) * $scaleMY, ',', $margin + (AXIAL - $minAxial) * $scaleAxial, ' ')"/>
        </xsl:for-each>
        <xsl:for-each select="INTERACTION_POINTS/POINT[1]">
          <xsl:value-of select="concat($margin + (MY - $minMY) * $scaleMY, ',', $margin + (AXIAL - $minAxial) * $scaleAxial)"/>
        </xsl:for-each>
      </xsl:attribute>
    </polyline>
  </xsl:template>

  <!-- The first of the values in numeric order: the largest by default, the smallest when
       order is ascending. -->
  <xsl:template name="largest">
    <xsl:param name="values"/>
    <xsl:param name="order" select="'descending'"/>
    <xsl:for-each select="$values">
      <xsl:sort select="." data-type="number" order="{$order}"/>
      <xsl:if test="position() = 1">
        <xsl:value-of select="."/>
      </xsl:if>
    </xsl:for-each>
  </xsl:template>
</xsl:stylesheet>
