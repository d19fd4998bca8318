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

  <!-- The items of the chosen kind: cross-section segments or interaction diagrams. -->
  <xsl:variable name="sub" select="/*/MODEL_INFO/SUBSTRUCTURE[@number = $Substructure]"/>
  <xsl:variable name="items" select="$sub/PILE_GEOMETRY/SEGMENT[$FormName = 'PileGeo']
    | $sub/PIER_GEOMETRY/CROSS-SECTIONS/SEGMENT[$FormName = 'PierGeo']
    | $sub/INTERACTION_DIAGRAM_DATA/DIAGRAM[$FormName = 'Interaction']"/>

  <!-- Every section is centred and drawn at one scale, the largest WIDTH or DEPTH filling the
       drawing, so that g 1 shows them against each other. -->
  <xsl:variable name="largestSection">
    <xsl:call-template name="largest">
      <xsl:with-param name="values" select="$items/WIDTH | $items/DEPTH"/>
    </xsl:call-template>
  </xsl:variable>
  <xsl:variable name="scale" select="($size - 2 * $margin) div $largestSection"/>

  <!-- MY runs across and AXIAL down, both scaled from the range of all the substructure's
       points, so that every diagram and g 1 share the same axes. -->
  <xsl:variable name="points" select="$items/INTERACTION_POINTS/POINT"/>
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

  <xsl:template match="/">
    <svg width="{$size}" height="{$size}" viewBox="0 0 {$size} {$size}">
      <xsl:if test="$items">
        <g id="1" style="display:none" fill="none" stroke="black">
          <xsl:apply-templates select="$items"/>
        </g>
      </xsl:if>
      <xsl:for-each select="$items">
        <g id="{position() + 1}" style="display:none" fill="none" stroke="black">
          <xsl:apply-templates select="."/>
        </g>
      </xsl:for-each>
    </svg>
  </xsl:template>

  <xsl:template match="SEGMENT">
    <xsl:choose>
      <xsl:when test="SHAPE = 'Circular'">
        <circle cx="{$size div 2}" cy="{$size div 2}" r="{WIDTH * $scale div 2}"/>
      </xsl:when>
      <xsl:otherwise>
        <rect x="{($size - WIDTH * $scale) div 2}" y="{($size - DEPTH * $scale) div 2}" width="{WIDTH * $scale}" height="{DEPTH * $scale}"/>
      </xsl:otherwise>
    </xsl:choose>
  </xsl:template>

  <!-- The first point is repeated at the end to close the line. -->
  <xsl:template match="DIAGRAM">
    <polyline>
      <xsl:attribute name="points">
        <xsl:apply-templates select="INTERACTION_POINTS/POINT"/>
        <xsl:apply-templates select="INTERACTION_POINTS/POINT[1]"/>
      </xsl:attribute>
    </polyline>
  </xsl:template>

  <xsl:template match="POINT">
    <xsl:value-of select="concat($margin + (MY - $minMY) * $scaleMY, ',', $margin + (AXIAL - $minAxial) * $scaleAxial, ' ')"/>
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
